/*
 * A named icon file; labels reference it as left or right icon.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class IconEntity : BaseAuditableEntity
{
    public string Name { get; set; }
    public string Filepath { get; set; }
}
