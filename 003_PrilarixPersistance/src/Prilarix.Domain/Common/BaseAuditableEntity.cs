/*
 * Adds audit stamps and an active flag, true by default, to every deriving entity.
 */
namespace Prilarix.Domain.Common;

public abstract class BaseAuditableEntity : BaseEntity
{
    public DateTime Created { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime? LastModified { get; set; }
    public string? LastModifiedBy { get; set; }
    public bool IsActive { get; set; } = true;
}
