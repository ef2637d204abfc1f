/*
 * Task view shape with audit fields from its base class. It names the assigned user and the
 * status, and it can link the task to a project, area, section, label or cargo. Each link is
 * stored as an id paired with a display name.
 */
using Prilarix.Domain.Common;
using Prilarix.Domain.Enums;

namespace Prilarix.Application.Models.Tasks
{
    public class TaskViewModel : BaseAuditableEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ForUser { get; set; }
        /// <summary>
        /// Unlike the other ids, this one is not nullable, so it always holds a value, even when
        /// that value is empty.
        /// </summary>
        public Guid ForUserId { get; set; }
        public string Status { get; set; }
        public bool isAutomated { get; set; }
        public Guid? ProjectId { get; set; }
        public string? ProjectName { get; set; }
        public Guid? AreaId { get; set; }
        public string? AreaName { get; set; }
        public Guid? SectionId { get; set; }
        public string? SectionName { get; set; }
        public Guid? LabelId { get; set; }
        public string? LabelName { get; set; }
        public Guid? CargoId { get; set; }
        public string? CargoName { get; set; }
        /// <summary>
        /// Nullable, so a task can exist with no type set.
        /// </summary>
        public TaskType? Type { get; set; }
    }
}
