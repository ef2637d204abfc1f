/*
 * Request for id-label pairs, narrowed by optional FilterWords text.
 */
using System.Collections.Generic;

namespace Prilarix.Application.Features.Common.Queries.GetSelectable
{
    public class GetSelectableQuery : BaseRequest<IEnumerable<SelectlistResult>>
    {
        public string? FilterWords { get; set; }
    }
}
