/*
 * AutoMapper profile that builds section entities from template models by matching names. It also
 * maps section entities to view models, taking composite names and codes, label flags and color
 * from the parent area and project.
 */
using AutoMapper;
using Prilarix.Application.Models.Sections;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Profiles
{
    public class SectionProfile : Profile
    {
        public SectionProfile()
        {
            CreateMap<SectionFromTemplateModel, SectionEntity>();

            CreateMap<SectionEntity, SectionViewModel>()
                .ForMember(dest => dest.ComplexName, opt => opt.MapFrom(src => src.Area.Project.Name + "-" + src.Area.Name + "-" + src.Name))
                .ForMember(dest => dest.ComplexCode, opt => opt.MapFrom(src => src.Area.Project.Code + "/" + src.Area.Code + "/" + src.Code))
                .ForMember(dest => dest.UseSpecialLabels, opt => opt.MapFrom(src => src.Area.Project.UseSpecialLabels))
                .ForMember(dest => dest.UseOldLabels, opt => opt.MapFrom(src => src.Area.Project.UseOldLabels))
                .ForMember(dest => dest.HasAttachments, opt => opt.MapFrom(src => src.Attachments.Any()))
                .ForMember(dest => dest.AreaColor, opt => opt.MapFrom(src => src.Area.Color));
        }
    }
}
