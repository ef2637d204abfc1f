/*
 * Request type with no members of its own; everything comes from GetSelectableQuery, and
 * GetSelectableProjectsQueryHandler is bound to this type.
 */
using Prilarix.Application.Features.Common.Queries.GetSelectable;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;
using AutoMapper;
using System.Linq.Expressions;

namespace Prilarix.Application.Features.Projects.Queries.GetSelectableProjects;

public class GetSelectableProjectsQuery : GetSelectableQuery
{
}
