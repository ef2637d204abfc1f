/*
 * A named code that labels and history groups refer to.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class CodeEntity : BaseAuditableEntity
{
    public string Name { get; set; }
    public string? WordAbbreviation { get; set; }
    public string? Description { get; set; }
}
