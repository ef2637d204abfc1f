/*
 * Paging request for cargo view models, adding optional customer and project id filters.
 */
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Cargoes;
using System;

namespace Prilarix.Application.Features.Cargoes.Queries.GetPageableCargoes
{
    public class GetPageableCargoesQuery : GetPageableQuery<CargoViewModel>
    {
        public Guid? CustomerId { get; set; }
        public Guid? ProjectId { get; set; }
    }
}
