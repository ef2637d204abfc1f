/*
 * Request for a single label, answered as a LabelViewModel.
 */
namespace Prilarix.Application.Features.Labels.Queries.GetLabelById;

public class GetLabelByIdQuery : GetByIdQuery<LabelViewModel>
{
}
