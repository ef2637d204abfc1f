/*
 * One property change, with old and new values as text, inside a history group.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class HistoryEntity : BaseAuditableEntity
{
    public Guid HistoryGroupId { get; set; }
    public HistoryGroupEntity HistoryGroup { get; set; }
    public string? PropertyName { get; set; }
    public string? OldValue { get; set; }
    public string? NewValue { get; set; }
}
