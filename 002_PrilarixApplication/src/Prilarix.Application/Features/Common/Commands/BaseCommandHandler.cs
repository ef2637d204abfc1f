/*
 * Gives command handlers a common base holding the database context, the mapper and ready-made
 * sets for the target entity and for history records. One variant answers with a plain
 * BaseResponse, the other with BaseResponse carrying a payload. Derived handlers implement Handle
 * and use these sets directly.
 */
using AutoMapper;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Prilarix.Domain.Common;
using Prilarix.Persistance.Context;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Features.Common.Commands
{
    /// <summary>
    /// TEntity must be auditable, and the handler answers with a BaseResponse that carries no
    /// payload.
    /// </summary>
    public abstract class BaseCommandHandler<TEntity, TRequest> 
        : IRequestHandler<TRequest, BaseResponse>
        where TEntity : BaseAuditableEntity
        where TRequest : IRequest<BaseResponse>
    {
        protected readonly IPrilarixDbContext DbContext;
        protected readonly IMapper Mapper;
        /// <summary>
        /// The sets for the entity and for history groups and entries are resolved once in the
        /// constructor, so derived handlers share the same context instance.
        /// </summary>
        protected DbSet<TEntity> DbSet { get; set; }
        protected DbSet<HistoryEntity> HistoryDbSet { get; set; }
        protected DbSet<HistoryGroupEntity> HistoryGroupDbSet { get; set; }

        protected BaseCommandHandler(IPrilarixDbContext dbContext, IMapper mapper)
        {
            DbContext = dbContext;
            Mapper = mapper;
            DbSet = DbContext.Set<TEntity>();
            HistoryGroupDbSet = DbContext.Set<HistoryGroupEntity>();
            HistoryDbSet = DbContext.Set<HistoryEntity>();
        }

        public abstract Task<BaseResponse> Handle(TRequest request, CancellationToken cancellationToken);
    }

    /// <summary>
    /// Same shape as the payload-free base, but Handle returns BaseResponse carrying a TResponse
    /// value.
    /// </summary>
    public abstract class BaseCommandHandler<TEntity, TRequest, TResponse>
        : IRequestHandler<TRequest, BaseResponse<TResponse>>
        where TEntity : BaseAuditableEntity
        where TRequest : IRequest<BaseResponse<TResponse>>
    {
        protected readonly IPrilarixDbContext DbContext;
        protected readonly IMapper Mapper;
        protected DbSet<TEntity> DbSet { get; set; }
        protected DbSet<HistoryEntity> HistoryDbSet { get; set; }
        protected DbSet<HistoryGroupEntity> HistoryGroupDbSet { get; set; }

        protected BaseCommandHandler(IPrilarixDbContext dbContext, IMapper mapper)
        {
            DbContext = dbContext;
            Mapper = mapper;
            DbSet = DbContext.Set<TEntity>();
            HistoryGroupDbSet = DbContext.Set<HistoryGroupEntity>();
            HistoryDbSet = DbContext.Set<HistoryEntity>();
        }

        public abstract Task<BaseResponse<TResponse>> Handle(TRequest request, CancellationToken cancellationToken);
    }
}
