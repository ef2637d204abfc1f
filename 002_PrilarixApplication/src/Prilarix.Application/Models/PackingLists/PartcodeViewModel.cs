/*
 * A label combined with the names and codes of its project, area and section, plus the area color.
 */
using Prilarix.Application.Models.Labels;
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.PackingLists;

public class PartcodeViewModel : BaseAuditableEntity
{
    public LabelViewModel Label { get; set; }
    public string AreaColor { get; set; }
    public string ProjectName { get; set; }
    public string AreaCode { get; set; }
    public string SectionCode { get; set; }
}
