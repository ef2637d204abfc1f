/*
 * Icon with a name and its raw file bytes.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.Icons;

public class IconViewModel : BaseAuditableEntity
{
    public string Name { get; set; }
    public byte[] FileBytes { get; set; }
}
