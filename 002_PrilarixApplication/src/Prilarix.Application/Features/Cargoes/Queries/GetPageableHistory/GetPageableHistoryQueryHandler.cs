/*
 * Pages history groups with their Histories loaded. GetFilteredQuery starts from the base query
 * and adds one id filter. The text search is disabled, and the sort is fixed, newest first.
 */
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.History;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using System;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using CustomerEntity = Prilarix.Domain.Entities.CustomerEntity;

namespace Prilarix.Application.Features.Cargoes.Queries.GetPageableHistory
{
    public class GetPageableHistoryQueryHandler : GetPageableQueryHandler<HistoryGroupEntity, GetPageableHistoryQuery, HistoryGroupViewModel>
    {
        public GetPageableHistoryQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        /// <summary>
        /// The request's own ordering and search hooks do not affect this filter.
        /// </summary>
        protected override IQueryable<HistoryGroupEntity> GetFilteredQuery(GetPageableHistoryQuery request)
        {
            var query = base.GetFilteredQuery(request);
            query = query.Include(p => p.Histories);

            // Each check returns at once, so at most one filter applies. If ProjectId and CargoId
            // are both set, only ProjectId is used, and the cargo id is ignored. When no id is
            // set, every group from the base query is kept.
            if (request.ProjectId != null) return query.Where(p => p.ProjectId == request.ProjectId);
            if (request.AreaId != null) return query.Where(p => p.AreaId == request.AreaId);
            if (request.SectionId != null) return query.Where(p => p.SectionId == request.SectionId);
            if (request.CustomerId != null) return query.Where(p => p.CustomerId == request.CustomerId);
            if (request.VehicleId != null) return query.Where(p => p.VehicleId == request.VehicleId);
            if (request.CargoId != null) return query.Where(p => p.CargoId == request.CargoId);
            if (request.CargoTransportId != null) return query.Where(p => p.CargoTransportId == request.CargoTransportId);
            if (request.CodeId != null) return query.Where(p => p.CodeId == request.CodeId);
            if (request.EmployeeId != null) return query.Where(p => p.EmployeeId == request.EmployeeId);
            if (request.IconId != null) return query.Where(p => p.IconId == request.IconId);
            if (request.LabelId != null) return query.Where(p => p.LabelId == request.LabelId);
            if (request.PhotoId != null) return query.Where(p => p.PhotoId == request.PhotoId);
            if (request.TaskId != null) return query.Where(p => p.TaskId == request.TaskId);
            if (request.UserProjectPermissionId != null) return query.Where(p => p.UserProjectPermissionId == request.UserProjectPermissionId);

            return query;
        }

        /// <summary>
        /// Always true, so any search word matches every group.
        /// </summary>
        protected override Expression<Func<HistoryGroupEntity, bool>> FilterExpression(string word)
        {
            return c => true;
        }

        /// <summary>
        /// Ignores orderBy and desc and always sorts by Created descending.
        /// </summary>
        protected override IQueryable<HistoryGroupEntity> GetOrderBy(IQueryable<HistoryGroupEntity> query, string orderBy, bool desc)
        {
            return query.OrderByDescending(_ => _.Created);
        }
    }
}
