/*
 * Lists the attachments of one exact area and section pair, reusing a shared attachments-by-id
 * handler and giving it the configured attachments folder as its directory.
 */
using Prilarix.Application.Features.Common.Queries.GetAttachmentsById;

namespace Prilarix.Application.Features.Attachments.Queries.GetAttachments
{
    public class GetAttachmentsQueryHandler : GetAttachmentsByIdQueryHandler<GetAttachmentsQuery>
    {
        private readonly FilesConfiguration _filesConfig;

        public GetAttachmentsQueryHandler(IPrilarixDbContext dbContext, IMapper mapper, IOptions<FilesConfiguration> filesConfig) : base(dbContext, mapper)
        {
            _filesConfig = filesConfig.Value;
        }

        protected override IQueryable<AttachmentEntity> GetFilteredQuery(GetAttachmentsQuery request)
        {
            // Both ids must match; under EF Core's default null semantics a null id matches only
            // rows whose column is also null, so null means "none", not "any".
            return base.GetFilteredQuery(request).Where(x => x.AreaId == request.AreaId && x.SectionId == request.SectionId);
        }

        public override string SetDirectory()
        {
            return _filesConfig.AttachmentsPath;
        }
    }
}
