/*
 * Address view data tied to a customer through CustomerId, carrying the audit fields of
 * BaseAuditableEntity.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.Addresses;

public class AddressViewModel : BaseAuditableEntity
{
    public Guid CustomerId { get; set; }
    public string? Street { get; set; }
    public string? PostalCode { get; set; }
    public string? City { get; set; }
    public string? Country { get; set; }
    public string? Phone { get; set; }
    public string? Email { get; set; }
}
