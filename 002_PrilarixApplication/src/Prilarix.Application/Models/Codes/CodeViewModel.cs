/*
 * Code type with a required name and an optional abbreviation and description.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.Codes;

public class CodeViewModel : BaseAuditableEntity
{
    public string Name { get; set; }
    public string? WordAbbreviation { get; set; }
    public string? Description { get; set; }
}
