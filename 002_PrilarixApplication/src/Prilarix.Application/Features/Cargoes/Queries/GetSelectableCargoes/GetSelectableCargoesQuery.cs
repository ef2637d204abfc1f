/*
 * Selection-list request for cargoes; it adds nothing to the base selectable query.
 */
using Prilarix.Application.Features.Common.Queries.GetSelectable;

namespace Prilarix.Application.Features.Cargoes.Queries.GetSelectableCargoes
{
    public class GetSelectableCargoesQuery : GetSelectableQuery
    {
        public GetSelectableCargoesQuery()
        {
        }
    }
}
