/*
 * Groups one project's permissions at three scopes: the whole project, each area and each section,
 * keyed by area or section id.
 */
namespace Prilarix.Application.Models.UserProjectPermissions
{
    public class UserProjectPermissionsForProjectViewModel
    {
        public Guid ProjectId { get; set; }
        /// <summary>
        /// Every collection starts empty, so callers can read or add entries without null checks.
        /// </summary>
        public List<Permission> FullProjectPermissions { get; set; } = new List<Permission>();

        public Dictionary<Guid /* Area ID */, List<Permission>> AreaPermissions { get; set; } = new Dictionary<Guid, List<Permission>>();

        public Dictionary<Guid /* Section ID */, List<Permission>> SectionPermissions { get; set; } = new Dictionary<Guid, List<Permission>>();
    }

    public class Permission
    {
        public Guid PermissionId { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
