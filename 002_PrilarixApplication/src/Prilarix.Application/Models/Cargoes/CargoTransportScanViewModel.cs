/*
 * Result of a transport scan: a scanned flag, the transport and its cargo, and assigned labels,
 * which start as an empty list.
 */
using Prilarix.Application.Models.Labels;

namespace Prilarix.Application.Models.Cargoes;

public class CargoTransportScanViewModel
{
    public bool IsScanned { get; set; }
    public CargoTransportViewModel Transport { get; set; }
    public CargoViewModel Cargo { get; set; }
    public IEnumerable<LabelViewModel> AssignedLabels { get; set; } = new List<LabelViewModel>();
}
