/*
 * Loads a section by id through the shared get-by-id handler, extending its base query with
 * related data.
 */
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Sections;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;
using AutoMapper;

namespace Prilarix.Application.Features.Sections.Queries.GetSectionById;

public class GetSectionByIdQueryHandler : GetByIdQueryHandler<SectionEntity, GetSectionByIdQuery, SectionViewModel>
{
    public GetSectionByIdQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper) { }

    /// <summary>
    /// Keeps the base id filter, then eager-loads the area and its project, only the active
    /// attachments through a filtered include, and the labels, so the mapped view model has them
    /// filled.
    /// </summary>
    protected override IQueryable<SectionEntity> GetFilteredQuery(GetSectionByIdQuery request)
    {
        return base.GetFilteredQuery(request)
            .Include(s => s.Area)
            .Include(s => s.Area.Project)
            .Include(s => s.Attachments.Where(a => a.IsActive))
            .Include(s => s.Labels);
    }
}
