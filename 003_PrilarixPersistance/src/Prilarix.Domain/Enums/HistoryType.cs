/*
 * Kind of change a history group records; stored as int.
 */
namespace Prilarix.Domain.Enums;

public enum HistoryType
{
    Created,
    Modified,
    Deleted
}
