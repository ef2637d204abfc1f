/*
 * Supplies the address-specific hooks for the generic selectable handler: a base query of active
 * addresses for one customer and a per-word match across six text columns. The base class decides
 * how these are combined and how rows become SelectlistResult items.
 */
using AutoMapper;
using Prilarix.Application.Features.Common.Queries.GetSelectable;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using System;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Linq;

namespace Prilarix.Application.Features.CustomerAddresses.Queries.GetSelectableCustomerAddresses
{
    public class GetSelectableCustomerAddressesQueryHandler : GetSelectableQueryHandler<AddressEntity, GetSelectableCustomerAddressesQuery>
    {
        public GetSelectableCustomerAddressesQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        /// <summary>
        /// Replaces the base filter instead of extending it: it starts from DbSet directly and
        /// keeps only rows where IsActive is true and CustomerId equals the request's.
        /// </summary>
        protected override IQueryable<AddressEntity> GetFilteredQuery(GetSelectableCustomerAddressesQuery request)
        {
            return DbSet.Where(x => x.IsActive.Equals(true) && x.CustomerId==request.CustomerId);
        }

        /// <summary>
        /// Same six-column LIKE match as the pageable address handler; a row passes if any non-null
        /// column matches the word.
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
    }
}
