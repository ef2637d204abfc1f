/*
 * The contract handlers receive for data access instead of the concrete context: one DbSet
 * property per table plus the generic Set for code that knows only the entity type. The handlers
 * shown query through it, and PrilarixDbContext implements it, so adding a table means adding the
 * property on both sides.
 */
using Microsoft.EntityFrameworkCore;
using Prilarix.Domain.Entities;

namespace Prilarix.Persistance.Context
{
    public interface IPrilarixDbContext
    {
        DbSet<AddressEntity> Addresses { get; }
        DbSet<AreaEntity> Areas { get; }
        DbSet<AttachmentEntity> Attachments { get; }
        DbSet<CargoEntity> Cargoes { get; }
        DbSet<CargoTransportEntity> CargoTransports { get; }
        DbSet<CodeEntity> Codes { get; }
        DbSet<CommentEntity> Comments { get; }
        DbSet<CustomerEntity> Customers { get; }
        DbSet<EmployeeEntity> Employees { get; }
        DbSet<HistoryEntity> Histories { get; }
        DbSet<HistoryGroupEntity> HistoryGroups { get; }
        DbSet<IconEntity> Icons { get; }
        DbSet<LabelEntity> Labels { get; }
        /// <summary>
        /// Named PackingList, like its table, rather than after the entity.
        /// </summary>
        DbSet<PackingEntity> PackingList { get; }
        DbSet<PhotoEntity> Photos { get; }
        DbSet<ProjectEntity> Projects { get; }
        DbSet<SectionEntity> Sections { get; }
        DbSet<TaskEntity> Tasks { get; }
        DbSet<UserProjectPermissionEntity> UserProjectPermissions { get; }
        DbSet<VehicleEntity> Vehicles { get; }

        DbSet<TEntity> Set<TEntity>() where TEntity : class;
    }
}
