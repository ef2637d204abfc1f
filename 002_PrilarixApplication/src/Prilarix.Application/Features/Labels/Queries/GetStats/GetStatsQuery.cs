/*
 * Request object carrying a section id, answered with a LabelsCountModel through the shared
 * BaseRequest type.
 */
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.Labels;

namespace Prilarix.Application.Features.Labels.Queries.GetStats;

public class GetStatsQuery :BaseRequest<LabelsCountModel>
{
    public Guid SectionId { get; set; }

}
