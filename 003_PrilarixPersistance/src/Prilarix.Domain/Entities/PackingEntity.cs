/*
 * Puts one label onto one transport with an optional weight and note; removed when either side is
 * deleted.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class PackingEntity : BaseAuditableEntity
{
    public Guid LabelId { get; set; }
    public LabelEntity Label { get; set; }
    public Guid TransportId { get; set; }
    public CargoTransportEntity Transport { get; set; }
    public float? Weight { get; set; }
    public string? Info { get; set; }
}
