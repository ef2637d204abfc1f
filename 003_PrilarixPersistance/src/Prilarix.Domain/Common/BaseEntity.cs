/*
 * Gives each deriving entity a Guid key and an integer Lp.
 */
namespace Prilarix.Domain.Common;

public abstract class BaseEntity
{
    public Guid Id { get; set; }
    public int Lp { get; set; }
}
