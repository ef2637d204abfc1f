/*
 * Answers the project-permissions request with an OK response. The result holds one permission
 * built in memory. ProjectId and ForCurrentUser are not read, and no query runs.
 */
using System.Net;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.UserProjectPermissions;
using Prilarix.Persistance.Context;
using MediatR;

namespace Prilarix.Application.Features.UserProjectPermissions.Queries.GetUserProjectPermissionByProjectId;

public class GetUserProjectPermissionByProjectIdQueryHandler : IRequestHandler<GetUserProjectPermissionByProjectIdQuery, BaseResponse<UserProjectPermissionsForProjectViewModel>>
{
    private readonly IPrilarixDbContext _dbContext;

    public GetUserProjectPermissionByProjectIdQueryHandler(IPrilarixDbContext dbContext)
    {
        _dbContext = dbContext;
    }
    public async Task<BaseResponse<UserProjectPermissionsForProjectViewModel>> Handle(GetUserProjectPermissionByProjectIdQuery request, CancellationToken cancellationToken)
    {
        var permissions = new UserProjectPermissionsForProjectViewModel();
        // PermissionId and Id are new random Guids, so two calls never return the same ids.
        var permission = new Permission() { PermissionId = Guid.NewGuid(), Id = Guid.NewGuid(), Name = "tmp" };
        permissions.FullProjectPermissions.Add(permission);
        // Status is always HttpStatusCode.OK on this path.
        return new BaseResponse<UserProjectPermissionsForProjectViewModel>(HttpStatusCode.OK,permissions );
    }
}
