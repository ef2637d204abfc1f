/*
 * A comment placed at an X and Y position given in percent, on a photo or an attachment; both
 * links are optional.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class CommentEntity : BaseAuditableEntity
{
    public float PosXPercent { get; set; }
    public float PosYPercent { get; set; }
    public string? Comment { get; set; }
    public Guid? PhotoId { get; set; }
    public PhotoEntity? Photo { get; set; }
    public Guid? AttachmentId { get; set; }
    public AttachmentEntity? Attachment { get; set; }
}
