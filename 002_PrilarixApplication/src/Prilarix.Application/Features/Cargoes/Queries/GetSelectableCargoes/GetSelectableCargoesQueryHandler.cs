/*
 * Supplies cargo entities to the generic selectable handler, which calls FilterExpression with a
 * search word.
 */
using Prilarix.Application.Features.Common.Queries.GetSelectable;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using System;
using System.Linq.Expressions;
using AutoMapper;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Application.Features.Cargoes.Queries.GetSelectableCargoes
{
    public class GetSelectableCargoesQueryHandler : GetSelectableQueryHandler<CargoEntity, GetSelectableCargoesQuery>
    {
        public GetSelectableCargoesQueryHandler(IPrilarixDbContext dbContext, IMapper mapper) : base(dbContext, mapper)
        {
        }

        /// <summary>
        /// The word goes to LIKE on Description as given, so any wildcards must already be in it.
        /// </summary>
        protected override Expression<Func<CargoEntity, bool>> FilterExpression(string word)
        {
            return c => EF.Functions.Like(c.Description, word);
        }
    }
}
