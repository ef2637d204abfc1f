/*
 * Attachment name and raw file bytes, with a nullable comments flag that starts at false.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.Attachments;

public class AttachmentViewModel : BaseAuditableEntity
{
    public string Name { get; set; }
    public byte[] FileBytes { get; set; }
    public bool? HasComments { get; set; } = false;
}
