/*
 * Binds the generic by-id handler to CustomerEntity and CustomerViewModel.
 */
using AutoMapper;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Customers;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;

namespace Prilarix.Application.Features.Customers.Queries.GetCustomerById;

public class GetCustomerByIdQueryHandler : GetByIdQueryHandler<CustomerEntity, GetCustomerByIdQuery, CustomerViewModel>
{
    public GetCustomerByIdQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
    {
    }
    /// <summary>
    /// Only awaits the base implementation, so results, status codes and errors are exactly those
    /// of GetByIdQueryHandler; ProjectId is not read here.
    /// </summary>
    public override async Task<BaseResponse<CustomerViewModel>> Handle(GetCustomerByIdQuery request, CancellationToken cancellationToken)
    {
        return await base.Handle(request, cancellationToken);
    }
}
