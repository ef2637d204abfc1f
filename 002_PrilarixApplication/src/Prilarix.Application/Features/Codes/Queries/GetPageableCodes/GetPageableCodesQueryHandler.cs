/*
 * Supplies the code-specific parts of the shared pageable query handler. FilterExpression turns a
 * search word into a LIKE test over the name, abbreviation and description. GetOrderBy maps a sort
 * key to an ordering of the entity query. The base handler does the paging and mapping to
 * CodeViewModel, so these two overrides only shape the query it runs.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Codes;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Application.Features.Codes.Queries.GetPageableCodes
{
    public class GetPageableCodesQueryHandler : GetPageableQueryHandler<CodeEntity, GetPageableCodesQuery, CodeViewModel>
    {
        public GetPageableCodesQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        /// <summary>
        /// The word is used as a LIKE pattern exactly as given, so any % or _ wildcards must
        /// already be in it; a code matches when any of the three columns matches.
        /// </summary>
        protected override Expression<Func<CodeEntity, bool>> FilterExpression(string word)
        {
            // WordAbbreviation and Description are null-checked before LIKE because they are
            // optional columns, while Name is tested directly.
            return c => EF.Functions.Like(c.Name, word) ||
                        (c.WordAbbreviation != null && EF.Functions.Like(c.WordAbbreviation, word)) ||
                        (c.Description != null && EF.Functions.Like(c.Description, word));
        }

        protected override IQueryable<CodeEntity> GetOrderBy(IQueryable<CodeEntity> query, string? orderBy, bool desc)
        {
            // Lower-casing makes the key match regardless of case, and a null key stays null and
            // falls to the default arm.
            orderBy = orderBy?.ToLower();

            // For example, "CreatedBy" with desc true becomes "createdby" and sorts by CreatedBy
            // descending. The key "sample" sorts by Description. Any unknown or null key sorts
            // newest Created first and ignores desc.
            var result = orderBy switch
            {
                "lp" => desc ? query.OrderByDescending(_ => _.Lp) : query.OrderBy(_ => _.Lp),
                "name" => desc ? query.OrderByDescending(_ => _.Name) : query.OrderBy(_ => _.Name),
                "created" => desc ? query.OrderByDescending(_ => _.Created) : query.OrderBy(_ => _.Created),
                "createdby" => desc ? query.OrderByDescending(_ => _.CreatedBy) : query.OrderBy(_ => _.CreatedBy),
                "lastmodified" => desc
                    ? query.OrderByDescending(_ => _.LastModified)
                    : query.OrderBy(_ => _.LastModified),
                "lastmodifiedby" => desc
                    ? query.OrderByDescending(_ => _.LastModifiedBy)
                    : query.OrderBy(_ => _.LastModifiedBy),
                "wordabbreviation" => desc
                    ? query.OrderByDescending(_ => _.WordAbbreviation)
                    : query.OrderBy(_ => _.WordAbbreviation),
                "sample" => desc
                    ? query.OrderByDescending(_ => _.Description)
                    : query.OrderBy(_ => _.Description),
                _ => query.OrderByDescending(_ => _.Created)
            };

            return result;
        }
    }
}
