/*
 * The EF Core context behind IPrilarixDbContext. Each table property is an expression body that
 * calls Set<T>() on every read, so the context keeps no field per table. Set<T>() inherited from
 * DbContext also satisfies the interface's generic member, so the class needs no code of its own
 * for it.
 */
using Microsoft.EntityFrameworkCore;
using Prilarix.Domain.Entities;

namespace Prilarix.Persistance.Context
{
    public class PrilarixDbContext : DbContext, IPrilarixDbContext
    {
        /// <summary>
        /// The provider and connection arrive through the options; the constructor only passes them
        /// to DbContext.
        /// </summary>
        public PrilarixDbContext(DbContextOptions<PrilarixDbContext> options) : base(options)
        {
        }

        /// <summary>
        /// These getter-only properties have no setter for DbContext to fill at construction, so
        /// they read the set through Set&lt;T&gt;(). EF Core still finds each entity type through
        /// these public DbSet properties when it builds the model.
        /// </summary>
        public DbSet<AddressEntity> Addresses => Set<AddressEntity>();
        public DbSet<AreaEntity> Areas => Set<AreaEntity>();
        public DbSet<AttachmentEntity> Attachments => Set<AttachmentEntity>();
        public DbSet<CargoEntity> Cargoes => Set<CargoEntity>();
        public DbSet<CargoTransportEntity> CargoTransports => Set<CargoTransportEntity>();
        public DbSet<CodeEntity> Codes => Set<CodeEntity>();
        public DbSet<CommentEntity> Comments => Set<CommentEntity>();
        public DbSet<CustomerEntity> Customers => Set<CustomerEntity>();
        public DbSet<EmployeeEntity> Employees => Set<EmployeeEntity>();
        public DbSet<HistoryEntity> Histories => Set<HistoryEntity>();
        public DbSet<HistoryGroupEntity> HistoryGroups => Set<HistoryGroupEntity>();
        public DbSet<IconEntity> Icons => Set<IconEntity>();
        public DbSet<LabelEntity> Labels => Set<LabelEntity>();
        public DbSet<PackingEntity> PackingList => Set<PackingEntity>();
        public DbSet<PhotoEntity> Photos => Set<PhotoEntity>();
        public DbSet<ProjectEntity> Projects => Set<ProjectEntity>();
        public DbSet<SectionEntity> Sections => Set<SectionEntity>();
        public DbSet<TaskEntity> Tasks => Set<TaskEntity>();
        public DbSet<UserProjectPermissionEntity> UserProjectPermissions => Set<UserProjectPermissionEntity>();
        public DbSet<VehicleEntity> Vehicles => Set<VehicleEntity>();
    }
}
