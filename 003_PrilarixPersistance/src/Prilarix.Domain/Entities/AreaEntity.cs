/*
 * An area within one project, holding its sections and attachments; deleting the project deletes
 * its areas and, in turn, their sections.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class AreaEntity : BaseAuditableEntity
{
    public Guid ProjectId { get; set; }
    public ProjectEntity Project { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public string? Description { get; set; }
    public string? Color { get; set; }
    public ICollection<SectionEntity> Sections { get; set; } = new List<SectionEntity>();
    public ICollection<AttachmentEntity> Attachments { get; set; } = new List<AttachmentEntity>();
}
