/*
 * Asks for the attachments of one area and section pair; either id may be null.
 */
using MediatR;
using Prilarix.Application.Models.Attachments;

namespace Prilarix.Application.Features.Attachments.Queries.GetAttachments
{
    public class GetAttachmentsQuery : IRequest<BaseResponse<IEnumerable<AttachmentViewModel>>>
    {
        public Guid? AreaId { get; set; }
        public Guid? SectionId { get; set; }
    }
}
