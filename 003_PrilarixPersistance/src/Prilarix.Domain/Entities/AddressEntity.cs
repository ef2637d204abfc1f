/*
 * An address owned by exactly one customer; the schema makes CustomerId required and deletes
 * addresses along with their customer.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class AddressEntity : BaseAuditableEntity
{
    public Guid CustomerId { get; set; }
    public CustomerEntity Customer { get; set; }
    public string? Street { get; set; }
    public string? PostalCode { get; set; }
    public string? City { get; set; }
    public string? Country { get; set; }
    public string? Phone { get; set; }
    public string? Email { get; set; }
}
