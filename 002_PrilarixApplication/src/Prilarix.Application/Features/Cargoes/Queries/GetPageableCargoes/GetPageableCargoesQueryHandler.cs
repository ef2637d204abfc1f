/*
 * Pages cargoes for list views. The base query brings in customer, project and active transports
 * and narrows by optional customer and project ids; the inherited pageable handler then calls the
 * search and ordering overrides below. A search word is matched against the cargo description, the
 * project name or the customer name.
 */
using Prilarix.Application.Models.Cargoes;

namespace Prilarix.Application.Features.Cargoes.Queries.GetPageableCargoes
{
    public class GetPageableCargoesQueryHandler : GetPageableQueryHandler<CargoEntity, GetPageableCargoesQuery, CargoViewModel>
    {
        public GetPageableCargoesQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        protected override IQueryable<CargoEntity> GetFilteredQuery(GetPageableCargoesQuery request)
        {
            // A null CustomerId or ProjectId leaves that filter open; giving both requires both to
            // match.
            return base.GetFilteredQuery(request)
                .Include(p => p.Customer)
                .Include(p => p.Project)
                .Include(p => p.Transports.Where(t => t.IsActive))
                .Where(p => request.CustomerId != null ? p.CustomerId == request.CustomerId : true)
                .Where(p => request.ProjectId != null ? p.ProjectId == request.ProjectId : true);
        }

        /// <summary>
        /// Like needs a pattern: a bare word such as "steel" only matches equal text, while
        /// "%steel%" matches any text containing it. Project and customer are optional links, hence
        /// the null checks before their names.
        /// </summary>
        protected override Expression<Func<CargoEntity, bool>> FilterExpression(string word)
        {
            return c => EF.Functions.Like(c.Description, word)
                        || (c.Project != null && EF.Functions.Like(c.Project.Name, word))
                        || (c.Customer != null && EF.Functions.Like(c.Customer.Name, word));
        }

        /// <summary>
        /// Keys are compared in lower case, so "ProjectName" and "projectname" sort alike. Example:
        /// ("partner", true) sorts by customer name descending. A null or unknown key falls back to
        /// newest created first, whatever desc says.
        /// </summary>
        protected override IQueryable<CargoEntity> GetOrderBy(IQueryable<CargoEntity> query, string orderBy, bool desc)
        {
            return orderBy?.ToLower() switch
            {
                "lp" => desc ? query.OrderByDescending(_ => _.Lp) : query.OrderBy(_ => _.Lp),
                "description" => desc ? query.OrderByDescending(_ => _.Description) : query.OrderBy(_ => _.Description),
                "projectname" => desc ? query.OrderByDescending(_ => _.Project.Name) : query.OrderBy(_ => _.Project.Name),
                "partner" => desc ? query.OrderByDescending(_ => _.Customer.Name) : query.OrderBy(_ => _.Customer.Name),
                "created" => desc ? query.OrderByDescending(_ => _.Created) : query.OrderBy(_ => _.Created),
                "createdby" => desc ? query.OrderByDescending(_ => _.CreatedBy) : query.OrderBy(_ => _.CreatedBy),
                _ => query.OrderByDescending(_ => _.Created)
            };
        }
    }
}
