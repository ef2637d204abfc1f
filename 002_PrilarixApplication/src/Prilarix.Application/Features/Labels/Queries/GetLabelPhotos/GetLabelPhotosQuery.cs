/*
 * Request for a label's photos by Id, answered as PhotoViewModels.
 */
namespace Prilarix.Application.Features.Labels.Queries.GetLabelPhotos;

public class GetLabelPhotosQuery : GetByIdQuery<IEnumerable<PhotoViewModel>>
{
}
