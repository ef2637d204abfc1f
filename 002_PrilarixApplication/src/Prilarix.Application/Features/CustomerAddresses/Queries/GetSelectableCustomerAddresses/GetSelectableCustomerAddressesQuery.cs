/*
 * Selectable-address request that adds a customer id on top of the optional FilterWords.
 */
using System;
using Prilarix.Application.Features.Common.Queries.GetSelectable;

namespace Prilarix.Application.Features.CustomerAddresses.Queries.GetSelectableCustomerAddresses
{
    public class GetSelectableCustomerAddressesQuery : GetSelectableQuery
    {
        public Guid CustomerId { get; set; }
    }
}
