/*
 * Manual or automated task kind, numbered 0 and 1.
 */
namespace Prilarix.Domain.Enums;

public enum TaskType
{
    Manual,
    Automated
}
