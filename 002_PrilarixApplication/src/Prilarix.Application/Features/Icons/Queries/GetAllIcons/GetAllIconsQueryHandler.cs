/*
 * Registers an all-items icon query and handler that reuse the shared get-all handler unchanged,
 * supplying only the icon entity and view model types and passing the dependencies to the base.
 */
using AutoMapper;
using MediatR;
using Prilarix.Application.Features.Common.Queries.GetAll;
using Prilarix.Application.Models.Icons;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using System.Diagnostics.CodeAnalysis;

namespace Prilarix.Application.Features.Icons.Queries.GetAllIcons
{
    public class GetAllIconsQuery : GetAllQuery<IconViewModel>
    {
    }

    public class GetAllIconsQueryHandler : GetAllQueryHandler<IconEntity, GetAllIconsQuery, IconViewModel>
    {
        public GetAllIconsQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }
    }
}
