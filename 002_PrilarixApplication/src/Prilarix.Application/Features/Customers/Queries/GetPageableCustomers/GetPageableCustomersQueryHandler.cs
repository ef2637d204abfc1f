/*
 * Defines the paged customer query and its handler, which fill in the customer-specific hooks of
 * the shared pageable handler. The handler narrows the base query to rows that are not contact
 * persons. It matches each search word with SQL LIKE against the name, address and contact
 * columns. It then orders by the column named in the request.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Customers;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Prilarix.Application.Features.Customers.Queries.GetPageableCustomers
{
    public class GetPageableCustomersQuery : GetPageableQuery<CustomerViewModel>
    {
    }

    public class GetPageableCustomersQueryHandler : GetPageableQueryHandler<CustomerEntity, GetPageableCustomersQuery, CustomerViewModel>
    {
        public GetPageableCustomersQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) :
            base(dbContext, mapper)
        {
        }

        protected override IQueryable<CustomerEntity> GetFilteredQuery(GetPageableCustomersQuery request)
        {
            // Adds the contact-person exclusion on top of whatever the base filter applies, so
            // contact persons kept in the same table never appear in this list.
            return base.GetFilteredQuery(request).Where(x => x.isContactPerson == false);
        }

        protected override Expression<Func<CustomerEntity, bool>> FilterExpression(string word)
        {
            // A row matches when any one column matches. Name is matched without a null check,
            // while each optional column is checked for null first. The word is handed straight to
            // LIKE, so any % or _ in it act as wildcards.
            return c => EF.Functions.Like(c.Name, word) ||
                        (c.Street != null && EF.Functions.Like(c.Street, word)) ||
                        (c.PostalCode != null && EF.Functions.Like(c.PostalCode, word)) ||
                        (c.City != null && EF.Functions.Like(c.City, word)) ||
                        (c.Country != null && EF.Functions.Like(c.Country, word)) ||
                        (c.Phone != null && EF.Functions.Like(c.Phone, word)) ||
                        (c.Fax != null && EF.Functions.Like(c.Fax, word)) ||
                        (c.Email != null && EF.Functions.Like(c.Email, word));
        }

        protected override IQueryable<CustomerEntity> GetOrderBy(IQueryable<CustomerEntity> query, string orderBy, bool desc)
        {
            // The key is lowercased first, so "PostalCode" and "postalcode" both sort by
            // PostalCode. A null or unknown key falls to the last arm, which sorts newest Created
            // first and ignores desc. For example, orderBy "City" with desc true gives
            // OrderByDescending(City).
            query = orderBy?.ToLower() switch
            {
                "lp" => desc ? query.OrderByDescending(_ => _.Lp) : query.OrderBy(_ => _.Lp),
                "name" => desc ? query.OrderByDescending(_ => _.Name) : query.OrderBy(_ => _.Name),
                "created" => desc ? query.OrderByDescending(_ => _.Created) : query.OrderBy(_ => _.Created),
                "createdby" => desc ? query.OrderByDescending(_ => _.CreatedBy) : query.OrderBy(_ => _.CreatedBy),
                "lastmodified" => desc ? query.OrderByDescending(_ => _.LastModified) : query.OrderBy(_ => _.LastModified),
                "lastmodifiedby" => desc ? query.OrderByDescending(_ => _.LastModifiedBy) : query.OrderBy(_ => _.LastModifiedBy),
                "street" => desc ? query.OrderByDescending(_ => _.Street) : query.OrderBy(_ => _.Street),
                "postalcode" => desc ? query.OrderByDescending(_ => _.PostalCode) : query.OrderBy(_ => _.PostalCode),
                "city" => desc ? query.OrderByDescending(_ => _.City) : query.OrderBy(_ => _.City),
                "country" => desc ? query.OrderByDescending(_ => _.Country) : query.OrderBy(_ => _.Country),
                "phone" => desc ? query.OrderByDescending(_ => _.Phone) : query.OrderBy(_ => _.Phone),
                "fax" => desc ? query.OrderByDescending(_ => _.Fax) : query.OrderBy(_ => _.Fax),
                "email" => desc ? query.OrderByDescending(_ => _.Email) : query.OrderBy(_ => _.Email),
                _ => query.OrderByDescending(_ => _.Created),
            };

            return query;
        }
    }
}
