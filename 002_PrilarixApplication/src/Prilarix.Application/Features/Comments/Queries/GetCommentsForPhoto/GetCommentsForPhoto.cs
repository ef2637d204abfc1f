/*
 * Loads the active comments for one photo, maps them to CommentViewModel and wraps them in an OK
 * response. It mirrors the attachment-comments query but matches on PhotoId.
 */
using AutoMapper;
using MediatR;
using System.Net;
using Prilarix.Domain.Entities;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Features.Common.Queries;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;
using Prilarix.Application.Models.Comments;

namespace Prilarix.Application.Features.Comments.Queries.GetCommentsForPhoto
{
    public class GetCommentsForPhotoQuery : IRequest<BaseResponse<IEnumerable<CommentViewModel>>>
    {
        public Guid Id { get; set; }
    }

    public class GetCommentsForPhotoQueryHandler : BaseQueryHandler<CommentEntity, GetCommentsForPhotoQuery, IEnumerable<CommentViewModel>>
    {
        public GetCommentsForPhotoQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        { }

        public override async Task<BaseResponse<IEnumerable<CommentViewModel>>> Handle(GetCommentsForPhotoQuery request, CancellationToken cancellationToken)
        {
            // Both the photo id and IsActive must match; an unknown id or a photo without comments
            // returns an empty list with status OK.
            var entities = await DbSet.Where(x => x.PhotoId == request.Id && x.IsActive).ToListAsync(cancellationToken);

            var vm = Mapper.Map<IEnumerable<CommentViewModel>>(entities);

            return new BaseResponse<IEnumerable<CommentViewModel>>(HttpStatusCode.OK, vm);
        }
    }
}
