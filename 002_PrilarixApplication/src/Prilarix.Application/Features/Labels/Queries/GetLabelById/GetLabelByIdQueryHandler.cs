/*
 * Loads one label by Id together with its section, area, parent label, code type and icons, maps
 * it to a view model, and adds two derived values. It returns OK with that model, or NotFound with
 * a message when no row matches. IsParent records whether any active label names this one as its
 * parent. BaseCode comes from the parent label's code or, when there is no parent, from the area
 * and section codes.
 */
using AutoMapper;
using MediatR;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Labels;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Application.Features.Labels.Queries.GetLabelById
{
    public class GetLabelByIdQueryHandler : GetByIdQueryHandler<LabelEntity, GetLabelByIdQuery, LabelViewModel>
    {
        public GetLabelByIdQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        public override async Task<BaseResponse<LabelViewModel>> Handle(GetLabelByIdQuery request, CancellationToken cancellationToken)
        {
            // GetFilteredQuery adds the includes, which the BaseCode step needs in order to read
            // ParentLabel and Section.Area.
            var entity = await GetFilteredQuery(request).FirstOrDefaultAsync(x => x.Id.Equals(request.Id), cancellationToken);

            if (entity != null)
            {
                var content = Mapper.Map<LabelViewModel>(entity);
                // A separate query only checks whether an active child exists, so the first match
                // is enough.
                var childLabel = await DbContext.Labels
                    .Where(x => x.ParentLabelId == request.Id && x.IsActive == true).FirstOrDefaultAsync();
                if (childLabel != null)
                {
                    content.IsParent = true;
                } else
                {
                    content.IsParent = false;
                }
                if (entity.ParentLabel != null)
                {
                    content.BaseCode = entity.ParentLabel.Code;
                } else
                {
                    // For example, area code "A1" and section code "S2" give BaseCode "A1/S2".
                    content.BaseCode = entity.Section.Area.Code + "/" + entity.Section.Code;
                }

                return new BaseResponse<LabelViewModel>(HttpStatusCode.OK, content);
            }

            return new BaseResponse<LabelViewModel>(HttpStatusCode.NotFound, null, $"Object of type \"{typeof(LabelEntity).Name}\" with Id = {request.Id} was not found.");
        }

        protected override IQueryable<LabelEntity> GetFilteredQuery(GetLabelByIdQuery request)
        {
            return base.GetFilteredQuery(request).Include(l => l.Section).ThenInclude(s => s.Area)
                .Include(l => l.ParentLabel)
                .Include(l => l.CodeType)
                .Include(l => l.LeftIcon).Include(l => l.RightIcon);
        }
    }
}
