/*
 * Carries a request for a page of packings, adding the identifier of the transport whose packings
 * are listed.
 */
using System;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.PackingLists;

namespace Prilarix.Application.Features.Packings.Queries.GetPageablePackings
{
    public class GetPageablePackingsQuery : GetPageableQuery<PackingViewModel>
    {
        public Guid TransportId{ get; set; }
    }
}
