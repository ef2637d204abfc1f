/*
 * AutoMapper profile that maps permission entities to view models only by matching member names,
 * with no custom rules.
 */
using AutoMapper;
using Prilarix.Application.Models.UserProjectPermissions;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Profiles
{
    public class UserProjectPermissionProfile : Profile
    {
        public UserProjectPermissionProfile()
        {
            CreateMap<UserProjectPermissionEntity, UserProjectPermissionViewModel>();
        }
    }
}
