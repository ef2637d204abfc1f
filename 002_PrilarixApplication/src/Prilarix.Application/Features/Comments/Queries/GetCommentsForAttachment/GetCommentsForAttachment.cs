/*
 * Loads the active comments attached to one attachment, maps them to CommentViewModel and wraps
 * them in an OK response. The handler reads straight from the comment set provided by the base
 * query handler.
 */
using AutoMapper;
using System.Net;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Prilarix.Persistance.Context;
using Prilarix.Domain.Entities;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Features.Common.Queries;
using Prilarix.Application.Models.Comments;

namespace Prilarix.Application.Features.Comments.Queries.GetCommentsForAttachment
{
    public class GetCommentsForAttachmentQuery : IRequest<BaseResponse<IEnumerable<CommentViewModel>>>
    {
        public Guid Id { get; set; }
    }

    internal class GetCommentsForAttachmentQueryHandler : BaseQueryHandler<CommentEntity, GetCommentsForAttachmentQuery, IEnumerable<CommentViewModel>>
    {
        public GetCommentsForAttachmentQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        { }

        public override async Task<BaseResponse<IEnumerable<CommentViewModel>>> Handle(GetCommentsForAttachmentQuery request, CancellationToken cancellationToken)
        {
            // Both the attachment id and IsActive must match, so inactive comments are excluded.
            // No matches yields an empty list with status OK rather than an error.
            var entities = await DbSet.Where(x => x.AttachmentId == request.Id && x.IsActive).ToListAsync(cancellationToken);
            
            var vm = Mapper.Map<IEnumerable<CommentViewModel>>(entities);

            return new BaseResponse<IEnumerable<CommentViewModel>>(HttpStatusCode.OK, vm);
        }
    }
}
