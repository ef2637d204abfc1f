/*
 * Groups history entries for one changed object, identified by ChangedObjectId and carrying its
 * name and HistoryType. Histories starts as an empty list.
 */
using Prilarix.Domain.Common;
using Prilarix.Domain.Enums;

namespace Prilarix.Application.Models.History;

public class HistoryGroupViewModel : BaseAuditableEntity
{
    public List<HistoryViewModel> Histories { get; set; } = new List<HistoryViewModel>();
    public Guid ChangedObjectId { get; set; }
    public string? ChangedObject { get; set; }
    public HistoryType? Type { get; set; }

    /// <summary>
    /// Nullable links to related entities, so a group can reference any subset of them.
    /// </summary>
    public Guid? ProjectId { get; set; }
    public Guid? AreaId { get; set; }
    public Guid? SectionId { get; set; }
    public Guid? CustomerId { get; set; }
    public Guid? VehicleId { get; set; }
    public Guid? CargoId { get; set; }
    public Guid? CargoTransportId { get; set; }
    public Guid? CodeId { get; set; }
    public Guid? EmployeeId { get; set; }
    public Guid? IconId { get; set; }
    public Guid? LabelId { get; set; }
    public Guid? PhotoId { get; set; }
    public Guid? TaskId { get; set; }
    public Guid? UserProjectPermissionId { get; set; }
}
