/*
 * Area view data for a project, with its sections listed under it. Sections starts as an empty
 * list, so it is not null unless set to null.
 */
using Prilarix.Application.Models.Sections;
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.Areas;

public class AreaViewModel : BaseAuditableEntity
{
    public Guid ProjectId { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public string? Description { get; set; }
    public string? Color { get; set; }
    public bool HasAttachments { get; set; }
    public IEnumerable<SectionViewModel> Sections { get; set; } = new List<SectionViewModel>();
}
