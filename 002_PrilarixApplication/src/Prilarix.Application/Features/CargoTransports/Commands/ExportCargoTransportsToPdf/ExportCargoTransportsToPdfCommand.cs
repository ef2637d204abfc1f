/*
 * Defines the PDF export request, which reuses the CSV export command as its base and adds
 * optional cargo, project and arrival-date filters that are hidden from JSON.
 */
using Prilarix.Application.Features.Common.Commands.ExportToCsv;
using System.Text.Json.Serialization;

namespace Prilarix.Application.Features.CargoTransports.Commands.ExportCargoTransportsToPdf;

public class ExportCargoTransportsToPdfCommand : ExportToCsvCommand
{
    /// <summary>
    /// There is no transport-Id filter here, unlike the CSV command, so a PDF export cannot be
    /// narrowed to one transport.
    /// </summary>
    [JsonIgnore] public Guid? CargoId { get; set; }
    [JsonIgnore] public Guid? ProjectId { get; set; }
    [JsonIgnore] public DateTime? ArrivalDate { get; set; }
}
