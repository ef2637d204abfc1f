/*
 * Returns one page of packings for a single transport, mapped to view models, together with the
 * total number of matches. The inherited GetSearchTermFilteredQuery supplies the filtered query.
 * GetResultAsync then orders it through GetOrderBy, pages it with Skip and Take, and counts the
 * unpaged version separately. GetFilteredQuery and FilterExpression define the eager loading, the
 * transport restriction and the per-word search.
 */
using AutoMapper;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.PackingLists;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Prilarix.Application.Features.Packings.Queries.GetPageablePackings
{
	public class GetPageablePackingsQueryHandler : GetPageableQueryHandler<PackingEntity, GetPageablePackingsQuery, PackingViewModel>
	{
		public GetPageablePackingsQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
		{
		}

		protected override async Task<PaginationResult<PackingViewModel>> GetResultAsync(GetPageablePackingsQuery request)
		{
			// The unpaged query is kept so that the total at the end counts every match, not just
			// the current page.
			var queryTotal = GetSearchTermFilteredQuery(request);
			var query = GetOrderBy(queryTotal, request.OrderBy, request.Desc);

			// Page numbers are 1-based, so page 3 with a size of 20 skips 40 rows; page 1, zero or
			// a negative number skips none.
			if ( request.PageNumber > 1 )
			{
				query = query.Skip((request.PageNumber - 1) * request.PageSize);
			}

			query = query.Take(request.PageSize);

			var entities = await query.ToListAsync();
			var result = Mapper.Map<IEnumerable<PackingViewModel>>(entities);

			entities.Clear();

			// Count runs a second database query on the unordered, unpaged filter.
			return new PaginationResult<PackingViewModel>(result, queryTotal.Count());
		}

		protected override IQueryable<PackingEntity> GetFilteredQuery(GetPageablePackingsQuery request)
			=> base.GetFilteredQuery(request)
				.Include(p => p.Label)
				.ThenInclude(p => p.Section)
				.ThenInclude(p => p.Area)
				.Include(p => p.Label).ThenInclude(p => p.ParentLabel)
				.Where(p => p.TransportId == request.TransportId);

		/// <summary>
		/// Each search word is matched with SQL LIKE against the info, the weight as text or the
		/// label description; no wildcards are added here.
		/// </summary>
		protected override Expression<Func<PackingEntity, bool>> FilterExpression(string word)
			=>  c => EF.Functions.Like(c.Info, word) ||
					EF.Functions.Like(c.Weight.ToString(), word) ||
					EF.Functions.Like(c.Label.Description, word);

		protected override IQueryable<PackingEntity> GetOrderBy(IQueryable<PackingEntity> query, string orderBy, bool desc)
		{
			// Keys are compared case-insensitively, and a null key falls through to the default.
			orderBy = orderBy?.ToLower();

			switch ( orderBy )
			{
				case "lp":
					return desc ? query.OrderByDescending(_ => _.Lp) : query.OrderBy(_ => _.Lp);
				case "created":
					return desc ? query.OrderByDescending(_ => _.Created) : query.OrderBy(_ => _.Created) ;
				case "createdby":
					return desc ? query.OrderByDescending(_ => _.CreatedBy) : query.OrderBy(_ => _.CreatedBy) ;
				case "lastmodified":
					return desc ? query.OrderByDescending(_ => _.LastModified) : query.OrderBy(_ => _.LastModified) ;
				case "lastmodifiedby":
					return desc ? query.OrderByDescending(_ => _.LastModifiedBy) : query.OrderBy(_ => _.LastModifiedBy) ;
                    // "item" sorts by the label's description.
                    case "item":
				return desc ? query.OrderByDescending(_ => _.Label.Description) : query.OrderBy(_ => _.Label.Description);
			case "info":
					return desc ? query.OrderByDescending(_ => _.Info) : query.OrderBy(_ => _.Info) ;
				case "weight":
					return desc ? query.OrderByDescending(_ => _.Weight) : query.OrderBy(_ => _.Weight) ;

				// Unknown keys always sort ascending by Lp, ignoring desc.
				default:
					return query.OrderBy(_ => _.Lp);
			}
		}

	}
}
