/*
 * Registers AutoMapper maps from template input to area entities, and from area entities to view
 * models flagged when any attachment exists.
 */
using System.Linq;
using AutoMapper;
using Prilarix.Application.Models.Areas;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Profiles;

public class AreaProfile : Profile
{
    public AreaProfile()
    {
        CreateMap<AreaFromTemplateModel, AreaEntity>();
        CreateMap<AreaEntity, AreaViewModel>()
            .ForMember(dest => dest.HasAttachments, opt => opt.MapFrom(src => src.Attachments.Any()));
    }
}
