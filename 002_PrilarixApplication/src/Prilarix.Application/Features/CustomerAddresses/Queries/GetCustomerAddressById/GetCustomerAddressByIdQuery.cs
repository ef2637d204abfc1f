/*
 * By-id request answered with an AddressViewModel; it adds no fields.
 */
using Prilarix.Application.Models.Addresses;

namespace Prilarix.Application.Features.CustomerAddresses.Queries.GetCustomerAddressById
{
    public class GetCustomerAddressByIdQuery : Common.Queries.GetById.GetByIdQuery<AddressViewModel>
    {
    }
}
