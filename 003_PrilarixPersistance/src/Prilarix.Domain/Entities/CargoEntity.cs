/*
 * A cargo with an optional project and customer and its transports. ProjectName is a separate text
 * value beside the ProjectId link, and AddressId has no foreign key.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class CargoEntity : BaseAuditableEntity
{
    public string Description { get; set; }
    public Guid? ProjectId { get; set; }
    public ProjectEntity? Project { get; set; }
    public string? ProjectName { get; set; }
    public Guid? CustomerId { get; set; }
    public CustomerEntity? Customer { get; set; }
    public Guid? AddressId { get; set; }
    public string? Departure { get; set; }
    public ICollection<CargoTransportEntity> Transports { get; set; } = new List<CargoTransportEntity>();
}
