/*
 * Returns codes as select-list entries for pickers. The base handler's filtered query is narrowed
 * by the search words, ordered by Name and capped at 50 rows. The rows are then mapped to
 * SelectlistResult.
 */
using AutoMapper;
using MediatR;
using System.Net;
using System.Linq.Expressions;
using Prilarix.Persistance.Context;
using Prilarix.Persistance.Extensions;
using Prilarix.Domain.Entities;
using Prilarix.Application.Models.Codes;
using Prilarix.Application.Features.Common;
using Microsoft.EntityFrameworkCore;
using Prilarix.Application.Features.Common.Queries.GetSelectable;

namespace Prilarix.Application.Features.Codes.Queries.GetSelectableCodes
{
    public class GetSelectableCodesQuery : GetSelectableQuery
    { }

    public class GetSelectableCodesQueryHandler
        : GetSelectableQueryHandler<CodeEntity, GetSelectableCodesQuery>
    {
        public GetSelectableCodesQueryHandler(IPrilarixDbContext dbContext, IMapper mapper)
            : base(dbContext, mapper) { }

        /// <summary>
        /// Same three-column LIKE test as the pageable codes handler, so the picker and the list
        /// view match the same codes for a given word.
        /// </summary>
        protected override Expression<Func<CodeEntity, bool>> FilterExpression(string word) =>
            c => EF.Functions.Like(c.Name, word)
            || (c.WordAbbreviation != null && EF.Functions.Like(c.WordAbbreviation, word))
            || (c.Description != null && EF.Functions.Like(c.Description, word));

        public override async Task<BaseResponse<IEnumerable<SelectlistResult>>> Handle(GetSelectableCodesQuery request, CancellationToken cancellationToken)
        {
            // The base filter is applied first, then the search-word filter built from
            // FilterExpression, then alphabetical order by Name.
            IQueryable<CodeEntity> filteredEntities = GetFilteredQuery(request)
                .ForSearchTerm(request.FilterWords, FilterExpression).OrderBy(x => x.Name);

            // Take comes before ToListAsync, so the 50-row cap is part of the database query; with
            // more matches, only the first 50 by Name are returned.
            var entities = await filteredEntities.Take(50).ToListAsync();

            var result = Mapper.Map<IEnumerable<SelectlistResult>>(entities);
            // Clear runs only after Map has produced the result, and it must stay after the
            // mapping call.
            entities.Clear();

            return new BaseResponse<IEnumerable<SelectlistResult>>(HttpStatusCode.OK, result);
        }
    }
}
