/*
 * Registers AutoMapper maps from code, comment, customer, address and cargo transport entities to
 * view models, with dropdown entries whose Label comes from a name or a built address string.
 * Cargo transport view models then map on again to a CSV-shaped model by matching member names.
 */
using AutoMapper;
using Prilarix.Application.Features.Common;
using Prilarix.Application.Models.Addresses;
using Prilarix.Application.Models.Cargoes;
using Prilarix.Application.Models.Codes;
using Prilarix.Application.Models.Comments;
using Prilarix.Application.Models.Customers;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Profiles;

public class AutomapperProfile : Profile
{
    public AutomapperProfile()
    {
        CreateMap<CodeEntity, CodeViewModel>();
        CreateMap<CodeEntity, SelectlistResult>()
            .ForMember(dest => dest.Label, opt => opt.MapFrom(src => src.Name));
        CreateMap<CommentEntity, CommentViewModel>();

        CreateMap<CustomerEntity, CustomerViewModel>();
        CreateMap<CustomerEntity, SelectlistResult>()
            .ForMember(dest => dest.Label, opt => opt.MapFrom(src => src.Name));
        CreateMap<AddressEntity, AddressViewModel>();
        // Label format is street, comma, postal code and city separated by a space, comma,
        // country; a null part is concatenated as empty text.
        CreateMap<AddressEntity, SelectlistResult>()
            .ForMember(dest => dest.Label, opt => opt.MapFrom(src => src.Street + ", " + src.PostalCode + " " + src.City + ", " + src.Country));

        // CargoProjectId reads through the Cargo navigation. PhotosCount counts only photos whose
        // IsActive is true, so inactive ones are left out of the total.
        CreateMap<CargoTransportEntity, CargoTransportViewModel>()
            .ForMember(dest => dest.CargoProjectId, opt => opt.MapFrom(src => src.Cargo.ProjectId))
            .ForMember(dest => dest.PhotosCount, opt => opt.MapFrom(src => src.Photos.Count(p => p.IsActive)));
        CreateMap<CargoTransportViewModel, CargoTransportCsvViewModel>();
    }
}
