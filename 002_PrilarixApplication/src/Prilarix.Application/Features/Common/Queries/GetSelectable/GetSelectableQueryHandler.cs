/*
 * Feeds select lists with active entities narrowed by the request's FilterWords through the
 * subclass's FilterExpression. Results are sorted newest Created first, capped at 50 and mapped to
 * SelectlistResult.
 */
using Prilarix.Domain.Common;
using Prilarix.Persistance.Extensions;

namespace Prilarix.Application.Features.Common.Queries.GetSelectable
{
    public abstract class GetSelectableQueryHandler<TEntity, TRequest>
        : BaseQueryHandler<TEntity, TRequest, IEnumerable<SelectlistResult>>
        where TEntity : BaseAuditableEntity
        where TRequest : GetSelectableQuery
    {
        protected GetSelectableQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        public override async Task<BaseResponse<IEnumerable<SelectlistResult>>> Handle(TRequest request, CancellationToken cancellationToken)
        {
            // The cap is applied after ordering, so when more than 50 rows match, the 50 newest
            // are kept.
            var entities = await GetFilteredQuery(request)
                .ForSearchTerm(request.FilterWords, FilterExpression)
                .OrderByDescending(x => x.Created)
                .Take(50)
                .ToListAsync(cancellationToken);

            return new BaseResponse<IEnumerable<SelectlistResult>>(HttpStatusCode.OK, Mapper.Map<IEnumerable<SelectlistResult>>(entities));
        }

        protected virtual IQueryable<TEntity> GetFilteredQuery(TRequest request)
        {
            return DbSet.Where(x => x.IsActive.Equals(true));
        }

        protected abstract Expression<Func<TEntity, bool>> FilterExpression(string word);
    }
}
