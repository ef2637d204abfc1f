/*
 * Defines three AutoMapper maps from packing entities to list, part-code and CSV view models, each
 * flattening values reached through the entity's label, its section, area and project.
 */
using AutoMapper;
using Prilarix.Application.Models.PackingLists;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Profiles;

public class PackingProfile : Profile
{
    public PackingProfile()
    {
        // Qty is fixed at 1 per packing entity. Item uses the parent label's description when a
        // parent exists, otherwise the label's own. If the chosen description is null, a fixed
        // placeholder text is used, even when the other label has a description.
        CreateMap<PackingEntity, PackingViewModel>()
            .ForMember(dest => dest.Qty, opt => opt.MapFrom(src => 1))
            .ForMember(dest => dest.AreaColor, opt => opt.MapFrom(src => src.Label.Section.Area.Color))
            .ForMember(dest => dest.Item, opt => opt.MapFrom(src => src.Label.ParentLabel != null
            ? src.Label.ParentLabel.Description != null ? src.Label.ParentLabel.Description : "Label doesn't have desription"
            : src.Label.Description != null ? src.Label.Description : "Label doesn't have desription"));

        // Values come from the label's section and from that section's area and project. Other
        // members are matched by name.
        CreateMap<PackingEntity, PartcodeViewModel>()
            .ForMember(dest => dest.AreaColor, opt => opt.MapFrom(src => src.Label.Section.Area.Color))
            .ForMember(dest => dest.ProjectName, opt => opt.MapFrom(src => src.Label.Section.Area.Project.Name))
            .ForMember(dest => dest.AreaCode, opt => opt.MapFrom(src => src.Label.Section.Area.Code))
            .ForMember(dest => dest.SectionCode, opt => opt.MapFrom(src => src.Label.Section.Code));

        // Partcode takes the label's Code, and Transport reads the Transport member of the
        // entity's Transport object.
        CreateMap<PackingEntity, PackingCsvViewModel>()
            .ForMember(dest => dest.AreaColor, opt => opt.MapFrom(src => src.Label.Section.Area.Color))
            .ForMember(dest => dest.ProjectName, opt => opt.MapFrom(src => src.Label.Section.Area.Project.Name))
            .ForMember(dest => dest.AreaCode, opt => opt.MapFrom(src => src.Label.Section.Area.Code))
            .ForMember(dest => dest.Partcode, opt => opt.MapFrom(src => src.Label.Code))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.Label.Description))
            .ForMember(dest => dest.Tag, opt => opt.MapFrom(src => src.Label.Tag))
            .ForMember(dest => dest.Transport, opt => opt.MapFrom(src => src.Transport.Transport))
            .ForMember(dest => dest.SectionCode, opt => opt.MapFrom(src => src.Label.Section.Code));
    }
}
