/*
 * Requests a page of projects through the shared pageable query and adds no fields of its own.
 */
using Prilarix.Application.Features.Common.Queries.GetPageable;
using Prilarix.Application.Models.Projects;

namespace Prilarix.Application.Features.Projects.Queries.GetPageableProjects
{
    public class GetPageableProjectsQuery : GetPageableQuery<ProjectViewModel>
    {
    }
}
