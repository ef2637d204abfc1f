/*
 * Names one attachment by id; answered with a list of attachment view models.
 */
using Prilarix.Application.Models.Attachments;

namespace Prilarix.Application.Features.Attachments.Queries.DownloadAttachment
{
    public class DownloadAttachmentsQuery : GetByIdQuery<IEnumerable<AttachmentViewModel>>
    {
    }
}
