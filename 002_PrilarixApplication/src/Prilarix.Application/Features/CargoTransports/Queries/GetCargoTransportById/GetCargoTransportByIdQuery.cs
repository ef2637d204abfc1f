/*
 * This query fetches a single cargo transport as a CargoTransportViewModel. The Id comes from the
 * generic base.
 */
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Cargoes;

namespace Prilarix.Application.Features.CargoTransports.Queries.GetCargoTransportById;

public class GetCargoTransportByIdQuery : GetByIdQuery<CargoTransportViewModel>
{

}
