/*
 * AutoMapper profile that turns each listed domain entity into a HistoryGroupEntity, which ties a
 * history record to the changed object. Every map copies the source Id into ChangedObjectId and
 * sets ChangedObject to a fixed label string. Most maps also copy that Id into the foreign-key
 * column for that entity type. Members not configured here fall back to AutoMapper's same-name
 * convention. The last two maps project stored history groups and entries into view models.
 */
using AutoMapper;
using Prilarix.Application.Models.History;
using Prilarix.Domain.Entities;

namespace Prilarix.Application.Profiles;

public class HistoryGroupProfile : Profile
{
    /// <summary>
    /// AutoMapper discovers Profile subclasses and runs this constructor once while building its
    /// configuration, so new entity types need a CreateMap call added here.
    /// </summary>
    public HistoryGroupProfile()
    {
        // Ignore leaves the destination Code unset by this map, so a same-named source member
        // cannot fill it by convention. The Label and Section maps below do the same.
        CreateMap<AreaEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.Code, opt => opt.Ignore())
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Area"))
            .ForMember(dest => dest.AreaId, opt => opt.MapFrom(src => src.Id))
            ;

        CreateMap<CargoEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Cargo"))
            .ForMember(dest => dest.CargoId, opt => opt.MapFrom(src => src.Id))
            ;
        // For cargo transports, Type is ignored rather than mapped by name, so
        // HistoryGroupEntity.Type stays untouched by this map.
        CreateMap<CargoTransportEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.Type, opt => opt.Ignore())
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "CargoTransport"))
            .ForMember(dest => dest.CargoTransportId, opt => opt.MapFrom(src => src.Id))
            ;
        CreateMap<CodeEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Code"))
            .ForMember(dest => dest.CodeId, opt => opt.MapFrom(src => src.Id))
            ;
        // The same entity type stores both customers and their contact persons. The comparison is
        // written as == true, so a null isContactPerson is treated as a customer. For a contact
        // person with Id A and CustomerId B, the result has ChangedObjectId A, the label "Contact
        // Person" and CustomerId B, which groups the change under the owning customer. For a plain
        // customer, both ChangedObjectId and CustomerId are its own Id; the (Guid?) cast gives
        // both branches of the conditional the same type.
        CreateMap<CustomerEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => src.isContactPerson == true ? "Contact Person" : "Customer"))
            .ForMember(dest => dest.CustomerId, opt => opt.MapFrom(src => src.isContactPerson == true ? src.CustomerId : (Guid?)src.Id))
            ;
        CreateMap<EmployeeEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Employee"))
            .ForMember(dest => dest.EmployeeId, opt => opt.MapFrom(src => src.Id))
            ;
        CreateMap<IconEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Icon"))
            .ForMember(dest => dest.IconId, opt => opt.MapFrom(src => src.Id))
            ;
        CreateMap<LabelEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.Code, opt => opt.Ignore())
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Label"))
            .ForMember(dest => dest.LabelId, opt => opt.MapFrom(src => src.Id))
            ;
        // Besides its own PhotoId, a photo's history group is also linked to a transport through
        // TransportId, so photo changes appear alongside that cargo transport.
        CreateMap<PhotoEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Photo"))
            .ForMember(dest => dest.CargoTransportId, opt => opt.MapFrom(src => src.TransportId))
            .ForMember(dest => dest.PhotoId, opt => opt.MapFrom(src => src.Id))
            ;
        CreateMap<ProjectEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Project"))
            .ForMember(dest => dest.ProjectId, opt => opt.MapFrom(src => src.Id))
            ;
        CreateMap<SectionEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.Code, opt => opt.Ignore())
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Section"))
            .ForMember(dest => dest.SectionId, opt => opt.MapFrom(src => src.Id))
            ;
        CreateMap<TaskEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Task"))
            .ForMember(dest => dest.TaskId, opt => opt.MapFrom(src => src.Id))
            ;
        CreateMap<UserProjectPermissionEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "UserProjectPermission"))
            .ForMember(dest => dest.UserProjectPermissionId, opt => opt.MapFrom(src => src.Id))
            ;
        CreateMap<VehicleEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Vehicle"))
            .ForMember(dest => dest.VehicleId, opt => opt.MapFrom(src => src.Id))
            ;       
        CreateMap<AddressEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Address"))
            .ForMember(dest => dest.AddressId, opt => opt.MapFrom(src => src.Id))
            ;       
        // Unlike the other maps, comments get no entity-specific id column here. AddressId is
        // explicitly ignored, so only ChangedObjectId identifies the comment, and any other
        // columns come from name matching.
        CreateMap<CommentEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Comment"))
            .ForMember(dest => dest.AddressId, opt => opt.Ignore())
            ;       
        CreateMap<PackingEntity, HistoryGroupEntity>()
            .ForMember(dest => dest.ChangedObjectId, opt => opt.MapFrom(src => src.Id))
            .ForMember(dest => dest.ChangedObject, opt => opt.MapFrom(src => "Packing"))
            .ForMember(dest => dest.PackingId, opt => opt.MapFrom(src => src.Id))
            ;
        // Both view-model maps rely entirely on matching property names, so renaming a property on
        // either side silently leaves the view-model value at its default.
        CreateMap<HistoryGroupEntity, HistoryGroupViewModel>();
        CreateMap<HistoryEntity, HistoryViewModel>();


    }
}
