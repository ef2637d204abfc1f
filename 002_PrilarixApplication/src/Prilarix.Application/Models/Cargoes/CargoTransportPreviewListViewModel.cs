/*
 * Slimmer cargo transport shape that keeps only identifying, status and vehicle columns. Unlike
 * CargoTransportViewModel, its ShippingDate is nullable.
 */
using Prilarix.Domain.Common;
using Prilarix.Domain.Enums;

namespace Prilarix.Application.Models.Cargoes;

public class CargoTransportPreviewListViewModel : BaseAuditableEntity
{
    public Guid? CargoProjectId { get; set; }
    public Guid? CargoId { get; set; }
    public string Transport { get; set; }
    public TransportStatus? Status { get; set; }
    public string TruckNr { get; set; }
    public DateTime? ShippingDate { get; set; }
    public string TrailerNr { get; set; }
}
