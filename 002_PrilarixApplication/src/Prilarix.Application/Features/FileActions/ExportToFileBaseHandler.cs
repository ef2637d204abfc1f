/*
 * Provides a shared query pipeline for export handlers that turn auditable entities into a byte
 * array. Subclasses implement Handle, FilterExpression and GetOrderBy. GetResult calls
 * GetSearchTermFilteredQuery, which starts from GetFilteredQuery and applies the search term
 * through ForSearchTerm with FilterExpression. It then hands that query to GetOrderBy. Map
 * converts the loaded entities into response items with AutoMapper.
 */
using AutoMapper;
using MediatR;
using Prilarix.Application.Features.Common.Commands.ExportToCsv;
using Prilarix.Domain.Common;
using Prilarix.Persistance.Context;
using Prilarix.Persistance.Extensions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Prilarix.Application.Features.FileActions
{
    public abstract class ExportToFileBaseHandler<TEntity, TRequest, TResponse> : IRequestHandler<TRequest, byte[]>
        where TEntity : BaseAuditableEntity
        where TRequest : ExportToCsvCommand
    {
        protected readonly IPrilarixDbContext DbContext;
        protected readonly IMapper Mapper;
        protected DbSet<TEntity> DbSet { get; set; }
        public abstract Task<byte[]> Handle(TRequest request, CancellationToken cancellationToken);

        public ExportToFileBaseHandler(IPrilarixDbContext dbContext, IMapper mapper)
        {
            DbContext = dbContext;
            Mapper = mapper;
            // The set is resolved once here, so every query this handler builds starts from the
            // same context set.
            DbSet = DbContext.Set<TEntity>();
        }

        protected virtual IQueryable<TEntity> GetFilteredQuery(TRequest request)
        {
            // Keeps only rows whose IsActive equals the request flag, so one export covers the
            // records matching that flag.
            return DbSet.Where(x => x.IsActive == request.IsActive);
        }

        protected virtual IQueryable<TEntity> GetResult(TRequest request)
        {
            var query = GetSearchTermFilteredQuery(request);

            return GetOrderBy(query, request.OrderBy, request.Desc);
        }

        protected IQueryable<TEntity> GetSearchTermFilteredQuery(TRequest request)
        {
            return GetFilteredQuery(request).ForSearchTerm(request.SearchTerm, FilterExpression);
        }

        protected abstract Expression<Func<TEntity, bool>> FilterExpression(string word);

        protected abstract IQueryable<TEntity> GetOrderBy(IQueryable<TEntity> query, string orderBy, bool desc);

        /// <summary>
        /// Returns an already completed task, so overrides are free to do asynchronous work
        /// instead.
        /// </summary>
        protected virtual Task<IEnumerable<TResponse>> Map(IEnumerable<TEntity> entities)
        {
            return Task.FromResult(Mapper.Map<IEnumerable<TResponse>>(entities));
        }
    }
}
