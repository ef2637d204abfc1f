/*
 * Section view shape with audit fields from its base class; besides its own fields it carries
 * values the section profile pulls from the parent area and project, such as the combined name and
 * code, the label flags and the area color.
 */
using Prilarix.Application.Models.Labels;
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.Sections
{
    public class SectionViewModel : BaseAuditableEntity
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string? Description { get; set; }
        public string? Tag { get; set; }
        public string? ComplexName { get; set; }
        public string? ComplexCode { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new instance never holds null labels.
        /// </summary>
        public IEnumerable<LabelViewModel> Labels { get; set; } = new List<LabelViewModel>();
        public string? AreaColor { get; set; }
        public bool UseSpecialLabels { get; set; }
        public bool UseOldLabels { get; set; }
        public bool HasAttachments { get; set; }
    }
}
