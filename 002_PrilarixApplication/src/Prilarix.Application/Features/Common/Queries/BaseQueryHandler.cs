/*
 * Abstract MediatR handler base for read requests: it keeps the injected database context and
 * mapper and resolves the DbSet for TEntity once, in the constructor. Derived handlers implement
 * Handle and build their queries from DbSet.
 */
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Prilarix.Domain.Common;
using Prilarix.Persistance.Context;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Application.Features.Common.Queries;

public abstract class BaseQueryHandler<TEntity, TRequest, TResponse> :
    IRequestHandler<TRequest, BaseResponse<TResponse>>
        where TEntity : BaseAuditableEntity
    where TRequest : IRequest<BaseResponse<TResponse>>
    where TResponse : class
{
    protected readonly IPrilarixDbContext DbContext;
    protected readonly IMapper Mapper;
    protected DbSet<TEntity> DbSet { get; set; }

    public abstract Task<BaseResponse<TResponse>> Handle(TRequest request, CancellationToken cancellationToken);

    protected BaseQueryHandler(IPrilarixDbContext dbContext, IMapper mapper)
    {
        DbContext = dbContext;
        Mapper = mapper;
        // Looked up once per handler instance from the context; derived classes can replace it
        // through the protected setter.
        DbSet = DbContext.Set<TEntity>();
    }
}
