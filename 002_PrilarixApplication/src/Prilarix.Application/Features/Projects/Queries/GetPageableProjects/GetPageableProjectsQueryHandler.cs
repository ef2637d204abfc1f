/*
 * Pages non-template projects with their customer and maps them to ProjectViewModel through the
 * shared pageable handler. Handle only awaits the base implementation, while three overrides shape
 * the query. GetFilteredQuery loads the customer and each area's sections and drops templates.
 * FilterExpression matches a search word against the project name and customer fields. GetOrderBy
 * chooses the sort, and the base handler decides when these hooks run and how the page is cut.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Projects;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Application.Features.Projects.Queries.GetPageableProjects
{
    public class GetPageableProjectsQueryHandler : GetPageableQueryHandler<ProjectEntity, GetPageableProjectsQuery, ProjectViewModel>
    {
        public GetPageableProjectsQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        /// <summary>
        /// Overrides only to forward the call: the result, including its BaseResponse wrapper,
        /// comes unchanged from the base handler.
        /// </summary>
        public override async Task<BaseResponse<PaginationResult<ProjectViewModel>>> Handle(GetPageableProjectsQuery request, CancellationToken cancellationToken)
        {
            return await base.Handle(request, cancellationToken);
        }
        /// <summary>
        /// IsTemplate.Equals(false) keeps only projects whose flag is false, so templates never
        /// appear in this listing, whatever the search or sort.
        /// </summary>
        protected override IQueryable<ProjectEntity> GetFilteredQuery(GetPageableProjectsQuery request)
        {
            return base.GetFilteredQuery(request)
                .Include(p => p.Customer)
                .Include(p => p.Areas)
                .ThenInclude(a => a.Sections).Where(p => p.IsTemplate.Equals(false));
        }

        /// <summary>
        /// The project name is tested with no null check, while each customer field is tested only
        /// when it is present. A match on any one field lets the project pass for this word.
        /// </summary>
        protected override Expression<Func<ProjectEntity, bool>> FilterExpression(string word)
        {
            return c => (EF.Functions.Like(c.Name, word)
                || (c.Customer.Street != null && EF.Functions.Like(c.Customer.Street, word))
                || (c.Customer.PostalCode != null && EF.Functions.Like(c.Customer.PostalCode, word))
                || (c.Customer.City != null && EF.Functions.Like(c.Customer.City, word))
                || (c.Customer.Country != null && EF.Functions.Like(c.Customer.Country, word))
                || (c.Customer.Name != null && EF.Functions.Like(c.Customer.Name, word)))
            ;
        }
        protected override IQueryable<ProjectEntity> GetOrderBy(IQueryable<ProjectEntity> query, string orderBy, bool desc)
        {
            // Lowercasing makes the key case-insensitive, so "Name" and "NAME" select the same
            // arm.
            orderBy = orderBy?.ToLower();

            // Each desc-guarded arm precedes its ascending twin so the guard is checked first. The
            // "address" key sorts by Customer.Country alone. An unknown or null key reaches the
            // last arm, which puts the newest Created first even when desc is false; for example,
            // orderBy null with desc false gives OrderByDescending(Created).
            return
                orderBy switch
                {
                    "lp" when desc => query.OrderByDescending(_ => _.Lp),
                    "name" when desc => query.OrderByDescending(_ => _.Name),
                    "customer" when desc => query.OrderByDescending(_ => _.Customer.Name),
                    "created" when desc => query.OrderByDescending(_ => _.Created),
                    "createdby" when desc => query.OrderByDescending(_ => _.CreatedBy),
                    "lastmodified" when desc => query.OrderByDescending(_ => _.LastModified),
                    "lastmodifiedby" when desc => query.OrderByDescending(_ => _.LastModifiedBy),
                    "address" when desc => query.OrderByDescending(_ => _.Customer.Country),
                    "phone" when desc => query.OrderByDescending(_ => _.Customer.Phone),
                    "email" when desc => query.OrderByDescending(_ => _.Customer.Email),
                    "status" when desc => query.OrderByDescending(_ => _.Status),
                    "lp" => query.OrderBy(_ => _.Lp),
                    "name" => query.OrderBy(_ => _.Name),
                    "customer" => query.OrderBy(_ => _.Customer.Name),
                    "created" => query.OrderBy(_ => _.Created),
                    "createdby" => query.OrderBy(_ => _.CreatedBy),
                    "lastmodified" => query.OrderBy(_ => _.LastModified),
                    "lastmodifiedby" => query.OrderBy(_ => _.LastModifiedBy),
                    "address" => query.OrderBy(_ => _.Customer.Country),
                    "phone" => query.OrderBy(_ => _.Customer.Phone),
                    "email" => query.OrderBy(_ => _.Customer.Email),
                    "status" => query.OrderBy(_ => _.Status),
                    _ => query.OrderByDescending(_ => _.Created),
                };
        }
    }
}
