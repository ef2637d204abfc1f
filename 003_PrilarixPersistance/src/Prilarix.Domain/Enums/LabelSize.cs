/*
 * Size a label was last printed at, stored as int.
 */
namespace Prilarix.Domain.Enums;

public enum LabelSize
{
    Small,
    Medium,
    Large
}
