/*
 * Customer view data with address, contact and Nip fields, an isContactPerson flag and an optional
 * CustomerId.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Application.Models.Customers;

public class CustomerViewModel : BaseAuditableEntity
{
    public string Name { get; set; }
    public string? Street { get; set; }
    public string? PostalCode { get; set; }
    public string? City { get; set; }
    public string? Country { get; set; }
    public string? Phone { get; set; }
    public string? Fax { get; set; }
    public string? Email { get; set; }
    public string? Nip { get; set; }
    public bool isContactPerson { get; set; }
    public Guid? CustomerId { get; set; }
}
