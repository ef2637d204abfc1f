/*
 * Export-to-CSV command that adds an optional cargo transport id to the common CSV export request.
 */
using Prilarix.Application.Features.Common.Commands.ExportToCsv;

namespace Prilarix.Application.Features.Packings.Commands.ExportPackingsToCsv;

public class ExportPackingsToCsvCommand : ExportToCsvCommand
{
     public Guid? CargoTransportId { get; set; }

}
