/*
 * Holds one page of view models with an int Total given by the caller; Result is fixed at
 * construction while Total stays settable.
 */
using System.Collections.Generic;

namespace Prilarix.Application.Features.Common
{
    public class PaginationResult<TViewModel>
    {
        public PaginationResult(IEnumerable<TViewModel> result, int total)
        {
            this.Result = result;
            this.Total = total;
        }
        public IEnumerable<TViewModel> Result { get; }
       
        public int Total { get; set; }
    }
}
