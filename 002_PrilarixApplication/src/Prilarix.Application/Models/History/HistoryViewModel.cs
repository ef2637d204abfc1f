/*
 * One changed property within a history group, with its old and new values as text.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.History;

public class HistoryViewModel : BaseAuditableEntity
{
    public Guid HistoryGroupId { get; set; }
    public string? PropertyName { get; set; }
    public string? OldValue { get; set; }
    public string? NewValue { get; set; }
}
