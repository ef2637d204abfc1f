/*
 * Binds the generic by-id handler to AddressEntity and AddressViewModel; it overrides nothing, so
 * all lookup and mapping behaviour comes from GetByIdQueryHandler, and this class only forwards
 * the context and mapper.
 */
using AutoMapper;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Addresses;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;

namespace Prilarix.Application.Features.CustomerAddresses.Queries.GetCustomerAddressById
{
    public class GetCustomerAddressByIdQueryHandler : GetByIdQueryHandler<AddressEntity, GetCustomerAddressByIdQuery, AddressViewModel>
    {
        public GetCustomerAddressByIdQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }
    }
}
