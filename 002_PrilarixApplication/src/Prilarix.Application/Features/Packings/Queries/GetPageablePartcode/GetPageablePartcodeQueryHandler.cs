/*
 * Pages the packing records of one transport and maps them to PartcodeViewModel by plugging three
 * hooks into the shared pageable handler. GetFilteredQuery builds the base set, loading each
 * packing's Label with its Section, Area and Project, and keeps only rows of the requested
 * transport. FilterExpression supplies a LIKE predicate for one search word over label, section,
 * area and project fields. GetOrderBy turns a text key into a sort. The base handler decides when
 * these hooks run and how they are combined.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.PackingLists;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Application.Features.Packings.Queries.GetPageablePartcode
{
    public class GetPageablePartcodeQueryHandler : GetPageableQueryHandler<PackingEntity, GetPageablePartcodeQuery, PartcodeViewModel>
    {
        public GetPageablePartcodeQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }
        /// <summary>
        /// Starts from the base query and extends it. The Include chain only loads the related
        /// rows, while the Where clause removes packings that belong to other transports.
        /// </summary>
        protected override IQueryable<PackingEntity> GetFilteredQuery(GetPageablePartcodeQuery request)
        {
            return base.GetFilteredQuery(request)
                  .Include(p => p.Label)
                  .ThenInclude(p => p.Section)
                  .ThenInclude(p => p.Area)
                  .ThenInclude(p => p.Project)
                  .Where(p => p.TransportId == request.TransportId);
        }
        /// <summary>
        /// Returns one OR of LIKE tests for a single word, so a single matching field is enough for
        /// a packing to pass. Label.Lp is turned into text so the same pattern can test it; with
        /// the word "12", that clause matches a label whose Lp is 12.
        /// </summary>
        protected override Expression<Func<PackingEntity, bool>> FilterExpression(string word)
        {
            return c => (c.Label != null && c.Label.Section != null && c.Label.Section.Area != null && EF.Functions.Like(c.Label.Section.Area.Code, word))
                || (c.Label != null && c.Label.Section != null && c.Label.Section.Area != null && c.Label.Section.Area.Project != null && EF.Functions.Like(c.Label.Section.Area.Project.Name, word))
                || (c.Label.Section != null && EF.Functions.Like(c.Label.Section.Code, word))
                || (c.Label.Tag != null && EF.Functions.Like(c.Label.Tag, word))
                || (c.Label.Code != null && EF.Functions.Like(c.Label.Code, word))
                || (c.Label.Description != null && EF.Functions.Like(c.Label.Description, word))
                || (c.Label.Lp != null && EF.Functions.Like(c.Label.Lp.ToString(), word))
            ;
        }
        /// <summary>
        /// Maps a sort key to an ordering on packing fields or on fields reached through the
        /// packing's label.
        /// </summary>
        protected override IQueryable<PackingEntity> GetOrderBy(IQueryable<PackingEntity> query, string orderBy, bool desc)
        {

            // Lowercasing makes keys case-insensitive, so "Area" and "AREA" both reach the area
            // arm. A null key stays null and falls to the default arm.
            orderBy = orderBy?.ToLower();

            // Arms are tried top to bottom, so each desc-guarded arm must precede its plain twin,
            // which would otherwise catch both directions. For example, key "tag" with desc true
            // sorts by Label.Tag descending. An unknown or null key sorts by Lp ascending,
            // whatever desc says.
            return
                orderBy switch
                {
                    "lp" when desc => query.OrderByDescending(_ => _.Lp),
                    "created" when desc => query.OrderByDescending(_ => _.Created),
                    "createdby" when desc => query.OrderByDescending(_ => _.CreatedBy),
                    "lastmodified" when desc => query.OrderByDescending(_ => _.LastModified),
                    "lastmodifiedby" when desc => query.OrderByDescending(_ => _.LastModifiedBy),
                    "description" when desc => query.OrderByDescending(_ => _.Label.Description),
                    "area" when desc => query.OrderByDescending(_ => _.Label.Section.Area.Code),
                    "section" when desc => query.OrderByDescending(_ => _.Label.Section.Code),
                    "tag" when desc => query.OrderByDescending(_ => _.Label.Tag),
                    "code" when desc => query.OrderByDescending(_ => _.Label.Code),
                    "lp" => query.OrderBy(_ => _.Lp),
                    "created" => query.OrderBy(_ => _.Created),
                    "createdby" => query.OrderBy(_ => _.CreatedBy),
                    "lastmodified" => query.OrderBy(_ => _.LastModified),
                    "lastmodifiedby" => query.OrderBy(_ => _.LastModifiedBy),
                    "description" => query.OrderBy(_ => _.Label.Description),
                    "area" => query.OrderBy(_ => _.Label.Section.Area.Code),
                    "section" => query.OrderBy(_ => _.Label.Section.Code),
                    "tag" => query.OrderBy(_ => _.Label.Tag),
                    "code" => query.OrderBy(_ => _.Label.Code),
                    _ => query.OrderBy(_ => _.Lp),
                };
        }
    }
}
