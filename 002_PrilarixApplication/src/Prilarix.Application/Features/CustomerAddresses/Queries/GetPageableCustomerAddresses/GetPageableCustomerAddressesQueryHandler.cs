/*
 * Adapts the generic pageable handler to addresses by supplying three hooks: a customer condition
 * layered on the base filtered query, a per-word match across six text columns, and a map from
 * sort keys to columns. The base handler decides when each hook runs and how paging and mapping to
 * AddressViewModel happen.
 */
using AutoMapper;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Addresses;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using System.Linq.Expressions;
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Application.Features.CustomerAddresses.Queries.GetPageableCustomerAddresses
{
    public class GetPageableCustomerAddressesQueryHandler : GetPageableQueryHandler<AddressEntity, GetPageableCustomerAddressesQuery, AddressViewModel>
    {
        public GetPageableCustomerAddressesQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }
        /// <summary>
        /// Keeps whatever the base filter applies and adds the equality condition only when
        /// CustomerId has a value; a null CustomerId returns the base query unchanged.
        /// </summary>
        protected override IQueryable<AddressEntity> GetFilteredQuery(GetPageableCustomerAddressesQuery request)
        {
            var query = base.GetFilteredQuery(request);

            if (request.CustomerId.HasValue)
            {
                return query.Where(p => p.CustomerId == request.CustomerId);
            }

            return query;
        }
        /// <summary>
        /// An address matches when any of six nullable columns is LIKE the given word, and null
        /// columns are skipped by the checks. No wildcards are added here, so a word without % or _
        /// matches only a whole column value.
        /// </summary>
        protected override Expression<Func<AddressEntity, bool>> FilterExpression(string word)
        {
            return c => c.Country != null && EF.Functions.Like(c.Country, word)
                        || c.City != null && EF.Functions.Like(c.City, word)
                        || c.PostalCode != null && EF.Functions.Like(c.PostalCode, word)
                        || c.Phone != null && EF.Functions.Like(c.Phone, word)
                        || c.Email != null && EF.Functions.Like(c.Email, word)
                        || c.Street != null && EF.Functions.Like(c.Street, word);
        }
        /// <summary>
        /// Keys are lower-cased first, so "City" and "city" both sort by City; a null or unknown
        /// key falls back to newest Created first and ignores desc.
        /// </summary>
        protected override IQueryable<AddressEntity> GetOrderBy(IQueryable<AddressEntity> query, string orderBy, bool desc)
        {
            return orderBy?.ToLower() switch
            {
                "country" => desc ? query.OrderByDescending(_ => _.Country) : query.OrderBy(_ => _.Country),
                "city" => desc ? query.OrderByDescending(_ => _.City) : query.OrderBy(_ => _.City),
                "street" => desc ? query.OrderByDescending(_ => _.Street) : query.OrderBy(_ => _.Street),
                "postalcode" => desc ? query.OrderByDescending(_ => _.PostalCode) : query.OrderBy(_ => _.PostalCode),
                "phone" => desc ? query.OrderByDescending(_ => _.Phone) : query.OrderBy(_ => _.Phone),
                "email" => desc ? query.OrderByDescending(_ => _.Email) : query.OrderBy(_ => _.Email),
                _ => query.OrderByDescending(_ => _.Created)
            };
        }
    }
}
