/*
 * Supplies the project search predicate to the shared selectable-items handler. The base handler
 * receives the database context and mapper through the constructor.
 */
using Prilarix.Application.Features.Common.Queries.GetSelectable;
using AutoMapper;
using MediatR;
using Prilarix.Persistance.Context;
using Prilarix.Domain.Entities;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Prilarix.Application.Features.Projects.Queries.GetSelectableProjects;

public class GetSelectableProjectsQueryHandler : GetSelectableQueryHandler<ProjectEntity, GetSelectableProjectsQuery>
{
    public GetSelectableProjectsQueryHandler(IPrilarixDbContext dbContext, IMapper mapper)
        : base(dbContext, mapper) { }

    /// <summary>
    /// A project matches when its name, or any non-null customer address or contact field, matches
    /// word under SQL LIKE. No % is added here, so a word without wildcards matches only whole
    /// values. Because &amp;&amp; binds tighter than ||, each null check guards only its own LIKE.
    /// </summary>
    protected override Expression<Func<ProjectEntity, bool>> FilterExpression(string word)
    {
        return
            c =>
                EF.Functions.Like(c.Name, word) ||
                c.Customer.Street != null && EF.Functions.Like(c.Customer.Street, word) ||
                c.Customer.PostalCode != null && EF.Functions.Like(c.Customer.PostalCode, word) ||
                c.Customer.City != null && EF.Functions.Like(c.Customer.City, word) ||
                c.Customer.Country != null && EF.Functions.Like(c.Customer.Country, word) ||
                c.Customer.Phone != null && EF.Functions.Like(c.Customer.Phone, word) ||
                c.Customer.Email != null && EF.Functions.Like(c.Customer.Email, word);
    }
}
