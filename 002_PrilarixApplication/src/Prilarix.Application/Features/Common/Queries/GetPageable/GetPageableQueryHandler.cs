/*
 * Generic list handler. GetResultAsync takes GetFilteredQuery (the active flag plus subclass
 * filters), applies the search term through ForSearchTerm with the subclass's FilterExpression,
 * and has the subclass order the result. It then skips and takes one page and maps it. The total
 * is counted on the searched query before ordering and paging, so it covers every page and costs a
 * second database round trip.
 */
using Prilarix.Domain.Common;
using Prilarix.Persistance.Extensions;

namespace Prilarix.Application.Features.Common.Queries.GetPageable
{
    public abstract class GetPageableQueryHandler<TEntity, TRequest, TResponse>
        : BaseQueryHandler<TEntity, TRequest, PaginationResult<TResponse>>
        where TEntity : BaseAuditableEntity
        where TRequest : GetPageableQuery<TResponse>
    {
        protected GetPageableQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        public override async Task<BaseResponse<PaginationResult<TResponse>>> Handle(TRequest request, CancellationToken cancellationToken)
        {
            return new BaseResponse<PaginationResult<TResponse>>(HttpStatusCode.OK, await GetResultAsync(request));
        }

        protected virtual async Task<PaginationResult<TResponse>> GetResultAsync(TRequest request)
        {
            var queryTotal = GetSearchTermFilteredQuery(request);
            var query = GetOrderBy(queryTotal, request.OrderBy, request.Desc);

            if (request.PageNumber > 1)
            {
                // Pages are 1-based. PageNumber 3 with PageSize 2 skips (3 - 1) * 2 = 4 rows and
                // takes the next 2, and a PageNumber of 1 or less skips nothing.
                query = query.Skip((request.PageNumber - 1) * request.PageSize);
            }

            var entities = await query.Take(request.PageSize).ToListAsync();
            var result = Mapper.Map<IEnumerable<TResponse>>(entities);

            return new PaginationResult<TResponse>(result, await queryTotal.CountAsync());
        }

        protected virtual IQueryable<TEntity> GetFilteredQuery(TRequest request)
        {
            // IsActive comes from the request here rather than being fixed to true, so setting it
            // to false lists inactive rows instead.
            return DbSet.Where(x => x.IsActive == request.IsActive);
        }

        protected IQueryable<TEntity> GetSearchTermFilteredQuery(TRequest request)
        {
            return GetFilteredQuery(request).ForSearchTerm(request.SearchTerm, FilterExpression);
        }

        protected abstract Expression<Func<TEntity, bool>> FilterExpression(string word);

        protected abstract IQueryable<TEntity> GetOrderBy(IQueryable<TEntity> query, string orderBy, bool desc);
    }
}
