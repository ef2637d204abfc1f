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
        var per = new UserProjectPermissionsForProjectViewModel();
        var newPer = new Permission() { PermissionId = Guid.NewGuid(), Id = Guid.NewGuid(), Name = "tmp" };
        per.FullProjectPermissions.Add(newPer);
        return new BaseResponse<UserProjectPermissionsForProjectViewModel>(HttpStatusCode.OK,per );
    }
}
