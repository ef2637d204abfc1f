/*
 * A photo file name tied optionally to a label, a transport, or both.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Domain.Entities;

public class PhotoEntity : BaseAuditableEntity
{
    public string FileName { get; set; }
    public Guid? LabelId { get; set; }
    public LabelEntity? Label { get; set; }
    public Guid? TransportId { get; set; }
    public CargoTransportEntity? Transport { get; set; }
}
