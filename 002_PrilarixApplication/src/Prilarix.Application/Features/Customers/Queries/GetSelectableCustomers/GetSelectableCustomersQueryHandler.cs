/*
 * Defines the selectable customer query and its handler, which reuse the shared selectable handler
 * and supply customer-specific filtering. Contact persons are excluded, and search words are
 * matched against the same name, address and contact columns as the paged customer list. No
 * ordering hook is overridden here.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Prilarix.Application.Features.Common.Queries.GetSelectable;
using Prilarix.Application.Models.Customers;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Prilarix.Application.Features.Customers.Queries.GetSelectableCustomers
{
    public class GetSelectableCustomersQuery : GetSelectableQuery
    {
    }

    public class GetSelectableCustomersQueryHandler : GetSelectableQueryHandler<CustomerEntity, GetSelectableCustomersQuery>
    {
        public GetSelectableCustomersQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) :
            base(dbContext, mapper)
        {
        }


        protected override IQueryable<CustomerEntity> GetFilteredQuery(GetSelectableCustomersQuery request)
        {
            // Stacks the contact-person exclusion on the base filter, so only rows with
            // isContactPerson false are offered for selection.
            return base.GetFilteredQuery(request).Where(x => x.isContactPerson == false);
        }

        protected override Expression<Func<CustomerEntity, bool>> FilterExpression(string word)
        {
            // A single LIKE match on any column selects the row, and each nullable column is
            // guarded before it is matched.
            return c => EF.Functions.Like(c.Name, word) ||
                        (c.Street != null && EF.Functions.Like(c.Street, word)) ||
                        (c.PostalCode != null && EF.Functions.Like(c.PostalCode, word)) ||
                        (c.City != null && EF.Functions.Like(c.City, word)) ||
                        (c.Country != null && EF.Functions.Like(c.Country, word)) ||
                        (c.Phone != null && EF.Functions.Like(c.Phone, word)) ||
                        (c.Fax != null && EF.Functions.Like(c.Fax, word)) ||
                        (c.Email != null && EF.Functions.Like(c.Email, word));
        }


    }
}
