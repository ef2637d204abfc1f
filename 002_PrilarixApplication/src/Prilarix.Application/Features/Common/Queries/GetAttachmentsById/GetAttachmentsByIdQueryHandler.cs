/*
 * Lists attachments as view models but keeps only those whose file exists in a directory chosen by
 * the derived handler. Each kept attachment is flagged with whether it has active comments.
 * GetFilteredQuery picks the rows, SetDirectory picks where files are looked up, and Handle joins
 * them.
 */
using System.Net;
using MediatR;
using AutoMapper;
using MediatR.Pipeline;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Prilarix.Persistance.Context;
using Prilarix.Domain.Common;
using Prilarix.Application.Features.Common.Queries.GetAll;
using Prilarix.Application.Features.Common.Queries.GetSelectable;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Features.Common.Queries;
using Prilarix.Application.Models.Attachments;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Features.Common.Queries.GetAttachmentsById
{
    public abstract class GetAttachmentsByIdQueryHandler<TRequest>
        : BaseQueryHandler<AttachmentEntity, TRequest, IEnumerable<AttachmentViewModel>>
        where TRequest : IRequest<BaseResponse<IEnumerable<AttachmentViewModel>>>
    {
        /// <summary>
        /// Derived handlers return the folder that attachment file names are resolved against; it
        /// is called once per request, and only when at least one row was found.
        /// </summary>
        public abstract string SetDirectory();
        public GetAttachmentsByIdQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        { }
        public override async Task<BaseResponse<IEnumerable<AttachmentViewModel>>> Handle(TRequest request, CancellationToken cancellationToken)
        {
            var entities = await GetFilteredQuery(request).ToListAsync(cancellationToken);
            var vmAttachments = new List<AttachmentViewModel>();

            // With no rows, the directory is never asked for and an empty OK list is returned.
            if (entities.Count() > 0)
            {
                string directory = SetDirectory();
                foreach (var attachment in entities)
                {
                    // An attachment whose file is missing on disk is left out of the result
                    // silently, so the returned count can be less than the row count.
                    if (File.Exists(Path.Combine(directory, attachment.FileName)))
                    {
                        // This runs one database query per kept attachment and counts only active
                        // comments linked by AttachmentId.
                        bool hasComment = DbContext.Comments.Any(x => x.IsActive == true && x.AttachmentId == attachment.Id);
                        var vmAttachment = new AttachmentViewModel
                        {
                            Id = attachment.Id,
                            Name = attachment.FileName,
                            HasComments = hasComment
                        };
                        vmAttachments.Add(vmAttachment);
                    }
                }
            }
            return new BaseResponse<IEnumerable<AttachmentViewModel>>(HttpStatusCode.OK, vmAttachments);
        }

        /// <summary>
        /// The default keeps only active attachments; derived handlers override this to narrow the
        /// rows by the requested id.
        /// </summary>
        protected virtual IQueryable<AttachmentEntity> GetFilteredQuery(TRequest request)
        {
            return DbSet.Where(x => x.IsActive.Equals(true));
        }
    }
}
