/*
 * Links a user to a project and an optional area and section; these ids carry no foreign keys.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class UserProjectPermissionEntity : BaseAuditableEntity
{
    public Guid UserId { get; set; }
    public Guid ProjectId { get; set; }
    public Guid? AreaId { get; set; }
    public Guid? SectionId { get; set; }
    public string Name { get; set; }
}
