/*
 * MediatR request for the permissions on one project, answered with a BaseResponse that wraps
 * UserProjectPermissionsForProjectViewModel.
 */
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.UserProjectPermissions;
using MediatR;

namespace Prilarix.Application.Features.UserProjectPermissions.Queries.GetUserProjectPermissionByProjectId;

public class GetUserProjectPermissionByProjectIdQuery : IRequest<BaseResponse<UserProjectPermissionsForProjectViewModel>>
{
    public Guid ProjectId { get; set; }
    public bool ForCurrentUser { get; set; }
}
