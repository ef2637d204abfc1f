/*
 * Paged label query limited to one section through SectionId.
 */
namespace Prilarix.Application.Features.Labels.Queries.GetPageableLabels;

public class GetPageableLabelsQuery : GetPageableQuery<LabelViewModel>
{
    public Guid SectionId { get; set; }
}
