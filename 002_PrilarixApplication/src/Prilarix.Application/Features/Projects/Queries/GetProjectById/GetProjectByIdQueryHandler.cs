/*
 * Loads one project for the get-by-id handler together with its customer and its active areas,
 * sections, labels and photos. Handle only awaits the base implementation, and GetFilteredQuery
 * extends the base query with filtered includes.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Projects;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Application.Features.Projects.Queries.GetProjectById
{
    public class GetProjectByIdQueryHandler : GetByIdQueryHandler<ProjectEntity, GetProjectByIdQuery, ProjectViewModel>
    {
        public GetProjectByIdQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        public override async Task<BaseResponse<ProjectViewModel>> Handle(GetProjectByIdQuery request, CancellationToken cancellationToken)
        {
            return await base.Handle(request, cancellationToken);
        }
        protected override IQueryable<ProjectEntity> GetFilteredQuery(GetProjectByIdQuery request)
        {
            // Each filtered Include drops inactive rows at its own level. Children are reached
            // only through their parents, so a section under an inactive area is not loaded even
            // if the section itself is active.
            return base.GetFilteredQuery(request)
                         .Include(p => p.Customer)
                         .Include(p => p.Areas.Where(x => x.IsActive == true))
                         .ThenInclude(a => a.Sections.Where(x => x.IsActive == true))
                         .ThenInclude(s => s.Labels.Where(x => x.IsActive == true))
                         .ThenInclude(l => l.Photos.Where(x => x.IsActive == true));
        }
    }
}
