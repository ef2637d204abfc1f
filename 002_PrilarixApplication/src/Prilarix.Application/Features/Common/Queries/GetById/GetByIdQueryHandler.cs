/*
 * Loads one active entity by the request's Id and maps it to TResponse, or else returns a 404
 * response. Subclasses override GetFilteredQuery to add includes or conditions, and Handle takes
 * the first row with the matching Id from that query.
 */
using Prilarix.Domain.Common;

namespace Prilarix.Application.Features.Common.Queries.GetById
{
    public class GetByIdQueryHandler<TEntity, TRequest, TResponse> : BaseQueryHandler<TEntity, TRequest, TResponse>
        where TEntity : BaseAuditableEntity
        where TRequest : GetByIdQuery<TResponse>
        where TResponse : class
    {
        public GetByIdQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        public override async Task<BaseResponse<TResponse>> Handle(TRequest request, CancellationToken cancellationToken)
        {
            var entity = await GetFilteredQuery(request).FirstOrDefaultAsync(x => x.Id.Equals(request.Id), cancellationToken);
            if (entity != null)
            {
                return new BaseResponse<TResponse>(HttpStatusCode.OK, Mapper.Map<TResponse>(entity));
            }

            return NotFound(request);
        }

        protected BaseResponse<TResponse> NotFound(TRequest request)
        {
            // An inactive entity counts as not found, because the base query keeps only IsActive
            // rows. The message names the entity type and the requested Id.
            return new BaseResponse<TResponse>(HttpStatusCode.NotFound, null,
                $"Object of type \"{typeof(TEntity).Name}\" with Id = {request.Id} was not found.");
        }

        protected virtual IQueryable<TEntity> GetFilteredQuery(TRequest request)
        {
            return DbSet.Where(x => x.IsActive.Equals(true));
        }
    }
}
