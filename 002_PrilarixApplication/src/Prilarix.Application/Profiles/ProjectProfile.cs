/*
 * AutoMapper profile with three conversions from a project entity: to a view model with the
 * customer's contact fields flattened onto it, to a select-list item with a composed label, and to
 * its bare id.
 */
using AutoMapper;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.Projects;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Profiles
{
    public class ProjectProfile : Profile
    {
        public ProjectProfile()
        {
            // Every contact field is read through the Customer navigation, so the customer must be
            // loaded for these fields to carry data.
            CreateMap<ProjectEntity, ProjectViewModel>()
                .ForMember(dest => dest.FullName, opt => opt.MapFrom(src => src.Customer.Name))
                .ForMember(dest => dest.Street, opt => opt.MapFrom(src => src.Customer.Street))
                .ForMember(dest => dest.PostalCode, opt => opt.MapFrom(src => src.Customer.PostalCode))
                .ForMember(dest => dest.City, opt => opt.MapFrom(src => src.Customer.City))
                .ForMember(dest => dest.Country, opt => opt.MapFrom(src => src.Customer.Country))
                .ForMember(dest => dest.Email, opt => opt.MapFrom(src => src.Customer.Email))
                .ForMember(dest => dest.Phone, opt => opt.MapFrom(src => src.Customer.Phone));

            // Template projects use their template name and others use their name, followed by a
            // space and the Created value as text; for example, the name "Depot" gives "Depot "
            // plus the timestamp.
            CreateMap<ProjectEntity, SelectlistResult>()
                .ForMember(dest => dest.Label, opt => opt.MapFrom(src => (src.IsTemplate ? src.TemplateName : src.Name) + " " + src.Created));

            // Lets collections of project entities map straight to collections of ids.
            CreateMap<ProjectEntity, Guid>().ConvertUsing(x => x.Id);
        }
    }
}
