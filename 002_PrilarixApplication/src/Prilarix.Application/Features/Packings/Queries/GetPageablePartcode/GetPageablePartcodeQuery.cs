/*
 * Carries a request for a page of partcode rows, adding the transport identifier the handler uses
 * to restrict packings.
 */
using System;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.PackingLists;

namespace Prilarix.Application.Features.Packings.Queries.GetPageablePartcode
{
    public class GetPageablePartcodeQuery : GetPageableQuery<PartcodeViewModel>
    {
        public Guid TransportId { get; set; }
    }
}
