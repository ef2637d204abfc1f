/*
 * Maps label entities to label view models with AutoMapper, loading icon file bytes through a file
 * service and flattening parent and photo data.
 */
using System.Linq;
using AutoMapper;
using Prilarix.Application.Models.Icons;
using Prilarix.Application.Models.Labels;
using Prilarix.Application.Services.FileService;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Profiles;

public class LabelProfile : Profile
{
    private readonly IFileService _fileService;

    public LabelProfile()
    {
        _fileService = new FileService();

        // A missing icon or parent label maps to null. IsPrintable is always true, and Pic counts
        // only photos whose IsActive is true, so three photos with two active give 2.
        CreateMap<LabelEntity, LabelViewModel>()
           .ForMember(dest => dest.LeftIconBytes, opt =>
             opt.MapFrom(src => src.LeftIcon != null ? _fileService.LoadFileBytes(src.LeftIcon.Filepath) : null))
           .ForMember(dest => dest.RightIconBytes, opt =>
             opt.MapFrom(src => src.RightIcon != null ? _fileService.LoadFileBytes(src.RightIcon.Filepath) : null))
           .ForMember(dest => dest.ParentCode, opt =>
             opt.MapFrom(src => src.ParentLabel != null ? src.ParentLabel.Code : null))
           .ForMember(dest => dest.IsPrintable, opt => opt.MapFrom(src => true))
           .ForMember(dest => dest.Pic, opt => opt.MapFrom(src => src.Photos.Count(p => p.IsActive == true)));
    }
}
