/*
 * A section within one area, holding labels and attachments; removed with its area, and its labels
 * go with it.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class SectionEntity : BaseAuditableEntity
{
    public Guid AreaId { get; set; }
    public AreaEntity Area { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public string? Description { get; set; }
    public string? Tag { get; set; }
    public ICollection<LabelEntity> Labels { get; set; } = new List<LabelEntity>();
    public ICollection<AttachmentEntity> Attachments { get; set; } = new List<AttachmentEntity>();
}
