/*
 * This query requests the photos of one entity by Id and returns them as a sequence of
 * PhotoViewModel.
 */
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Photos;

namespace Prilarix.Application.Features.CargoTransports.Queries.GetCargoTransportPhotos;

public class GetCargoTransportPhotosQuery : GetByIdQuery<IEnumerable<PhotoViewModel>>
{
}
