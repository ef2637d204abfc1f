/*
 * Request for one cargo by Id, answered with a CargoViewModel.
 */
using Prilarix.Application.Models.Cargoes;

namespace Prilarix.Application.Features.Cargoes.Queries.GetCargoById
{
    public class GetCargoByIdQuery : GetByIdQuery<CargoViewModel>
    {
    }
}
