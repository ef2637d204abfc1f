/*
 * Loads one project by id with its customer and its active areas, sections, attachments, labels
 * and photos, then maps it to a view model. GetFilteredQuery takes the base handler's query and
 * adds eager loading, with one of two orderings chosen by the request. Handle runs that query and
 * matches the id. A match is returned as OK, and no match as NotFound with a message.
 */
using AutoMapper;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Projects;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Prilarix.Application.Features.Projects.Queries.GetProjectById
{
    public class GetProjectByIdWithPermissionsQueryHandler : GetByIdQueryHandler<ProjectEntity, GetProjectByIdWithPermissionsQuery, ProjectViewModel>
    {
        public GetProjectByIdWithPermissionsQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        { }

        /// <summary>
        /// Produces the filtered query for getting projects with permissions.
        /// </summary>
        protected override IQueryable<ProjectEntity> GetFilteredQuery(GetProjectByIdWithPermissionsQuery request)
        {
            // Starting from the base query keeps whatever filtering the base handler applies
            // before the includes are added.
            var filteredQuery = base.GetFilteredQuery(request);
            // When SortByName is true, areas and sections are ordered by Code and then Name;
            // otherwise they are ordered by Created. Attachments, labels and photos get no
            // explicit ordering.
            if(request.SortByName)
            {
                // Areas is included three times because each ThenInclude chain needs its own
                // Include. EF Core expects each repeat of a filtered navigation to use the same
                // filter and ordering, so all three must change together.
                return filteredQuery.Include(p => p.Customer)
                    .Include(p => p.Areas.Where(a => a.IsActive).OrderBy(x => x.Code).ThenBy(x => x.Name))
                    .ThenInclude(s => s.Attachments.Where(a => a.IsActive))
                    .Include(p => p.Areas.Where(a => a.IsActive).OrderBy(x => x.Code).ThenBy(x => x.Name))
                    .ThenInclude(s => s.Sections.Where(a => a.IsActive).OrderBy(x => x.Code).ThenBy(x => x.Name))
                    .ThenInclude(s => s.Attachments.Where(a => a.IsActive))
                    .Include(p => p.Areas.Where(a => a.IsActive).OrderBy(x => x.Code).ThenBy(x => x.Name))
                    .ThenInclude(s => s.Sections.Where(a => a.IsActive).OrderBy(x => x.Code).ThenBy(x => x.Name))
                    .ThenInclude(s => s.Labels.Where(a => a.IsActive))
                    .ThenInclude(l => l.Photos.Where(a=> a.IsActive));
            }
            else
            {
                return filteredQuery.Include(p => p.Customer)
                    .Include(p => p.Areas.Where(a => a.IsActive).OrderBy(x => x.Created))
                    .ThenInclude(s => s.Attachments.Where(a => a.IsActive))
                    .Include(p => p.Areas.Where(a => a.IsActive).OrderBy(x => x.Created))
                    .ThenInclude(s => s.Sections.Where(a => a.IsActive).OrderBy(x => x.Created))
                    .ThenInclude(s => s.Attachments.Where(a => a.IsActive))
                    .Include(p => p.Areas.Where(a => a.IsActive).OrderBy(x => x.Created))
                    .ThenInclude(s => s.Sections.Where(a => a.IsActive).OrderBy(x => x.Created))
                    .ThenInclude(s => s.Labels.Where(a => a.IsActive))
                    .ThenInclude(l => l.Photos.Where(a=> a.IsActive));
            }
        }

        public override async Task<BaseResponse<ProjectViewModel>> Handle(GetProjectByIdWithPermissionsQuery request, CancellationToken cancellationToken)
        {
            // The id match happens after the includes are built. FirstOrDefaultAsync yields null
            // when no project matches.
            var entity = await this.GetFilteredQuery(request)
                                .FirstOrDefaultAsync(x => x.Id.Equals(request.Id), cancellationToken);

            if (entity != null)
            {
                var result = Mapper.Map<ProjectViewModel>(entity);

                // Every project found here is returned with isAccess set to true.
                result.isAccess = true;
                return new BaseResponse<ProjectViewModel>(System.Net.HttpStatusCode.OK, result, null);
            }

            // The message names the entity type and the requested id.
            return new BaseResponse<ProjectViewModel>(System.Net.HttpStatusCode.NotFound, null, $"Object of type \"{typeof(ProjectEntity).Name}\" with Id = {request.Id} was not found.");
        }
    }
}
