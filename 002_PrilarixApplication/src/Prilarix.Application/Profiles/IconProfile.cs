/*
 * Maps icon entities to icon view models with AutoMapper, filling FileBytes from the file at the
 * entity's path.
 */
using AutoMapper;
using Prilarix.Application.Models.Icons;
using Prilarix.Application.Services.FileService;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Profiles;

public class IconProfile : Profile
{
    private readonly IFileService _fileService;

    public IconProfile()
    {
        _fileService = new FileService();

        // When no file exists at that path, FileBytes is null and the file service is not called.
        CreateMap<IconEntity, IconViewModel>()
            .ForMember(dest => dest.FileBytes, opt => opt.MapFrom(src =>
                System.IO.File.Exists(src.Filepath)
                    ? _fileService.LoadFileBytes(src.Filepath)
                    : null));
    }
}
