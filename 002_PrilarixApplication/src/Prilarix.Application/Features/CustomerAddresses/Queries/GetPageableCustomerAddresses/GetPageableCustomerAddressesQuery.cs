/*
 * Pageable address request; when CustomerId is set, the handler adds a condition for that
 * customer, and null adds none.
 */
using System;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Addresses;

namespace Prilarix.Application.Features.CustomerAddresses.Queries.GetPageableCustomerAddresses
{
    public class GetPageableCustomerAddressesQuery : GetPageableQuery<AddressViewModel>
    {
        public Guid? CustomerId { get; set; }
    }
}
