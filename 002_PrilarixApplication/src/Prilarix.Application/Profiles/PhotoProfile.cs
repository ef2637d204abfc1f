/*
 * Registers AutoMapper maps from photo entities to two photo view models, with every member
 * matched by name.
 */
using AutoMapper;
using Prilarix.Application.Models.Photos;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Profiles;

public class PhotoProfile : Profile
{
    public PhotoProfile()
    {
        CreateMap<PhotoEntity, PhotoUrlsViewModel>();

        CreateMap<PhotoEntity, PhotoViewModel>();
    }
}
