/*
 * Returns every entity that passes the active filter, ordered newest first and mapped to
 * TResponse. GetAllQuery is the request type, and GetFilteredQuery is the override point for
 * narrowing the rows.
 */
using System.Net;
using MediatR;
using AutoMapper;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Prilarix.Persistance.Context;
using Prilarix.Domain.Common;
using Prilarix.Application.Features.Common.Queries.GetSelectable;
using Prilarix.Application.Features.Common.Queries;

namespace Prilarix.Application.Features.Common.Queries.GetAll
{
    public class GetAllQuery<TResponse> : BaseRequest<IEnumerable<TResponse>> 
    { }

    public class GetAllQueryHandler<TEntity, TRequest, TResponse>
        : BaseQueryHandler<TEntity, TRequest, IEnumerable<TResponse>>
        where TEntity : BaseAuditableEntity
        where TRequest : GetAllQuery<TResponse>
    {
        public GetAllQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        { }

        public override async Task<BaseResponse<IEnumerable<TResponse>>> Handle(TRequest request, CancellationToken cancellationToken)
        {
            // GetFilteredQuery is virtual, so a derived handler can add filters that still get the
            // ordering and mapping below.
            var filteredEntities = GetFilteredQuery(request);
            // There is no paging here; every filtered row is loaded, ordered by Created
            // descending.
            var entities = await filteredEntities.OrderByDescending(x => x.Created).ToListAsync(cancellationToken);

            var vmEntities = Mapper.Map<IEnumerable<TResponse>>(entities);
            entities.Clear();

            return new BaseResponse<IEnumerable<TResponse>>(HttpStatusCode.OK, vmEntities);
        }

        protected virtual IQueryable<TEntity> GetFilteredQuery(TRequest request)
        {
            // The default filter keeps only active rows and ignores the request.
            return DbSet.Where(x => x.IsActive.Equals(true));
        }
    }
}
