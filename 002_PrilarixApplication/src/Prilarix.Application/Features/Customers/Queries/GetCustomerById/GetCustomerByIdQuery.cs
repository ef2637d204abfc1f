/*
 * By-id request answered with a CustomerViewModel, with an added ProjectId.
 */
using Prilarix.Application.Models.Customers;

namespace Prilarix.Application.Features.Customers.Queries.GetCustomerById;

public class GetCustomerByIdQuery : Common.Queries.GetById.GetByIdQuery<CustomerViewModel>
{
    public Guid ProjectId { get; set; }
}
