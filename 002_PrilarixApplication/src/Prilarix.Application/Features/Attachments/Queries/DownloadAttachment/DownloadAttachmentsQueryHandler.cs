/*
 * Looks up one attachment by id, builds its disk path from the configured attachments folder and
 * the stored file name, and returns the file's bytes as the single item of the list with status
 * OK. When no row matches, or the row exists but its file does not, the answer comes from the
 * inherited NotFound instead.
 */
using Prilarix.Application.Models.Attachments;

namespace Prilarix.Application.Features.Attachments.Queries.DownloadAttachment
{
    public class DownloadAttachmentsQueryHandler : GetByIdQueryHandler<AttachmentEntity, DownloadAttachmentsQuery, IEnumerable<AttachmentViewModel>>
    {
        private readonly FilesConfiguration _filesConfig;

        public DownloadAttachmentsQueryHandler(IPrilarixDbContext dbContext, IMapper mapper, IOptions<FilesConfiguration> filesConfig) : base(dbContext, mapper)
        {
            _filesConfig = filesConfig.Value;
        }

        public override async Task<BaseResponse<IEnumerable<AttachmentViewModel>>> Handle(DownloadAttachmentsQuery request, CancellationToken cancellationToken)
        {
            var attachment = await GetFilteredQuery(request).FirstOrDefaultAsync(x => x.Id.Equals(request.Id), cancellationToken);
            var path = attachment != null ? Path.Combine(_filesConfig.AttachmentsPath, attachment.FileName) : null;
            // A row whose file is gone from disk is answered the same way as a missing row, so
            // callers can't tell the two apart.
            if (path == null || !File.Exists(path))
            {
                return NotFound(request);
            }

            var vmAttachment = new AttachmentViewModel
            {
                Id = attachment.Id,
                Name = attachment.FileName,
                FileBytes = await File.ReadAllBytesAsync(path, cancellationToken)
            };
            // On success the list always holds exactly one view model, carrying the id, the file
            // name and the full file contents read into memory.
            return new BaseResponse<IEnumerable<AttachmentViewModel>>(HttpStatusCode.OK, new[] { vmAttachment });
        }
    }
}
