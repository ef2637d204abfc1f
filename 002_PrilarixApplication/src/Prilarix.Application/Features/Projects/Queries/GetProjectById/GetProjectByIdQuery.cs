/*
 * Asks for one project by identifier through the shared get-by-id query and adds no fields.
 */
using Prilarix.Application.Features.Common.Queries.GetById;
using Prilarix.Application.Models.Projects;

namespace Prilarix.Application.Features.Projects.Queries.GetProjectById
{
    public class GetProjectByIdQuery : GetByIdQuery<ProjectViewModel>
    {
    }
}
