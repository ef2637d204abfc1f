/*
 * A stored file name, optionally linked to an area, a section, or both.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class AttachmentEntity : BaseAuditableEntity
{
    public string FileName { get; set; }
    public Guid? AreaId { get; set; }
    public AreaEntity? Area { get; set; }
    public Guid? SectionId { get; set; }
    public SectionEntity? Section { get; set; }
}
