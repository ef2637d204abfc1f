/*
 * Comment placed at a point on a photo or attachment. The point is stored as float X and Y
 * percentages.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.Comments;

public class CommentViewModel : BaseAuditableEntity
{
    public float PosXPercent { get; set; }
    public float PosYPercent { get; set; }
    public string? Comment { get; set; }
    public Guid PhotoId { get; set; }
    public Guid AttachmentId { get; set; }
}
