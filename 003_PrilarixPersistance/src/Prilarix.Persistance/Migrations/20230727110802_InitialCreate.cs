/*
 * Builds the whole schema in Up and removes it in Down. Up creates tables in dependency order:
 * tables without outgoing foreign keys, or referencing only themselves, come first, and each other
 * table only after every table its foreign keys point at, followed by one index per foreign key
 * column. Down drops tables so that each goes only after every table that references it. Every
 * table repeats the inherited Id, Lp, audit and IsActive columns, and enum properties become int
 * columns.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Prilarix.Persistance.Migrations
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Codes has no outgoing foreign keys, so it can be created first; HistoryGroups and
            // Labels, created later, reference its Id. Name is required and the two other texts
            // are optional, following the entity's nullable annotations.
            migrationBuilder.CreateTable(
                name: "Codes",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Name = table.Column<string>(nullable: false),
                    WordAbbreviation = table.Column<string>(nullable: true),
                    Description = table.Column<string>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    // Id is the primary key of every table here and has no database default, so
                    // each insert must carry a value; EF Core generates Guid keys for new entities
                    // by convention.
                    table.PrimaryKey("PK_Codes", x => x.Id);
                });

            // Customers must exist before Addresses, Projects and Cargoes, which all reference it.
            // isContactPerson keeps its lower-case first letter because column names are taken
            // from the property names.
            migrationBuilder.CreateTable(
                name: "Customers",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Name = table.Column<string>(nullable: false),
                    Street = table.Column<string>(nullable: true),
                    PostalCode = table.Column<string>(nullable: true),
                    City = table.Column<string>(nullable: true),
                    Country = table.Column<string>(nullable: true),
                    Phone = table.Column<string>(nullable: true),
                    Fax = table.Column<string>(nullable: true),
                    Email = table.Column<string>(nullable: true),
                    Nip = table.Column<string>(nullable: true),
                    isContactPerson = table.Column<bool>(nullable: false),
                    CustomerId = table.Column<Guid>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Customers", x => x.Id);
                    // Links a customer row to another row of the same table. With no delete rule
                    // the default no-action rule applies, so a customer that other customers point
                    // at can't be deleted until those links are cleared or those rows removed.
                    table.ForeignKey(
                        name: "FK_Customers_Customers_CustomerId",
                        column: x => x.CustomerId,
                        principalTable: "Customers",
                        principalColumn: "Id");
                });

            // Only the shared columns exist here. IsActive has no database default: its true
            // default lives only in BaseAuditableEntity, so rows inserted outside EF Core must set
            // it themselves.
            migrationBuilder.CreateTable(
                name: "Employees",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Employees", x => x.Id);
                });

            // Labels references Icons twice, through LeftIconId and RightIconId. Filepath is
            // required, so every icon row must name a file.
            migrationBuilder.CreateTable(
                name: "Icons",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Name = table.Column<string>(nullable: false),
                    Filepath = table.Column<string>(nullable: false),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Icons", x => x.Id);
                });

            // Lp is a plain non-null int with no identity or default in any table, so its value is
            // whatever the application writes, 0 if it sets nothing.
            migrationBuilder.CreateTable(
                name: "Tasks",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Tasks", x => x.Id);
                });

            // ProjectId, AreaId and SectionId are stored here without foreign keys or indexes, so
            // the database accepts ids of rows that don't exist and keeps them after those rows
            // are deleted; nothing in the schema ties them to Projects, Areas or Sections.
            migrationBuilder.CreateTable(
                name: "UserProjectPermissions",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    UserId = table.Column<Guid>(nullable: false),
                    ProjectId = table.Column<Guid>(nullable: false),
                    AreaId = table.Column<Guid>(nullable: true),
                    SectionId = table.Column<Guid>(nullable: true),
                    Name = table.Column<string>(nullable: false),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserProjectPermissions", x => x.Id);
                });

            // Vehicles, like Employees and Tasks, has only the shared columns;
            // HistoryGroups.VehicleId refers to it by value alone.
            migrationBuilder.CreateTable(
                name: "Vehicles",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Vehicles", x => x.Id);
                });

            // HistoryGroups has to wait for Codes because of its one foreign key. Type holds
            // HistoryType as an int and may be null. ChangedObjectId is required, while the
            // optional id columns other than CodeId have no constraint, so a group outlives the
            // records it names.
            migrationBuilder.CreateTable(
                name: "HistoryGroups",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    ChangedObjectId = table.Column<Guid>(nullable: false),
                    ChangedObject = table.Column<string>(nullable: true),
                    Type = table.Column<int>(nullable: true),
                    ProjectId = table.Column<Guid>(nullable: true),
                    AreaId = table.Column<Guid>(nullable: true),
                    SectionId = table.Column<Guid>(nullable: true),
                    CustomerId = table.Column<Guid>(nullable: true),
                    VehicleId = table.Column<Guid>(nullable: true),
                    CargoId = table.Column<Guid>(nullable: true),
                    CargoTransportId = table.Column<Guid>(nullable: true),
                    CodeId = table.Column<Guid>(nullable: true),
                    EmployeeId = table.Column<Guid>(nullable: true),
                    IconId = table.Column<Guid>(nullable: true),
                    LabelId = table.Column<Guid>(nullable: true),
                    PhotoId = table.Column<Guid>(nullable: true),
                    TaskId = table.Column<Guid>(nullable: true),
                    UserProjectPermissionId = table.Column<Guid>(nullable: true),
                    AddressId = table.Column<Guid>(nullable: true),
                    PackingId = table.Column<Guid>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_HistoryGroups", x => x.Id);
                    // No delete rule is set, so deleting a code fails while any history group
                    // still points at it; a null CodeId is allowed.
                    table.ForeignKey(
                        name: "FK_HistoryGroups_Codes_CodeId",
                        column: x => x.CodeId,
                        principalTable: "Codes",
                        principalColumn: "Id");
                });

            // Addresses follows Customers because CustomerId is required: every address needs an
            // owning customer.
            migrationBuilder.CreateTable(
                name: "Addresses",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CustomerId = table.Column<Guid>(nullable: false),
                    Street = table.Column<string>(nullable: true),
                    PostalCode = table.Column<string>(nullable: true),
                    City = table.Column<string>(nullable: true),
                    Country = table.Column<string>(nullable: true),
                    Phone = table.Column<string>(nullable: true),
                    Email = table.Column<string>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Addresses", x => x.Id);
                    // Cascade: deleting a customer deletes all of its addresses with it.
                    table.ForeignKey(
                        name: "FK_Addresses_Customers_CustomerId",
                        column: x => x.CustomerId,
                        principalTable: "Customers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Projects follows Customers and comes before Areas and Cargoes. Status is a byte
            // column, while BarcodeType and BarcodeStandard store their enum values as ints.
            // AddressId carries no foreign key.
            migrationBuilder.CreateTable(
                name: "Projects",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Name = table.Column<string>(nullable: false),
                    Code = table.Column<string>(nullable: true),
                    CustomerId = table.Column<Guid>(nullable: true),
                    Status = table.Column<byte>(nullable: false),
                    UseBarcodesOnLabels = table.Column<bool>(nullable: false),
                    BarcodeType = table.Column<int>(nullable: false),
                    BarcodeStandard = table.Column<int>(nullable: false),
                    IsTemplate = table.Column<bool>(nullable: false),
                    TemplateName = table.Column<string>(nullable: true),
                    UseSpecialLabels = table.Column<bool>(nullable: false),
                    UseOldLabels = table.Column<bool>(nullable: false),
                    Destination = table.Column<string>(nullable: true),
                    Departure = table.Column<string>(nullable: true),
                    AddressId = table.Column<Guid>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Projects", x => x.Id);
                    // Optional owner with no delete rule: a customer still named by any project
                    // can't be deleted, and the project is not removed along with it.
                    table.ForeignKey(
                        name: "FK_Projects_Customers_CustomerId",
                        column: x => x.CustomerId,
                        principalTable: "Customers",
                        principalColumn: "Id");
                });

            // Histories follows HistoryGroups; HistoryGroupId is required, so each row belongs to
            // a group.
            migrationBuilder.CreateTable(
                name: "Histories",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    HistoryGroupId = table.Column<Guid>(nullable: false),
                    PropertyName = table.Column<string>(nullable: true),
                    OldValue = table.Column<string>(nullable: true),
                    NewValue = table.Column<string>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Histories", x => x.Id);
                    // Cascade: removing a history group removes every history row in it.
                    table.ForeignKey(
                        name: "FK_Histories_HistoryGroups_HistoryGroupId",
                        column: x => x.HistoryGroupId,
                        principalTable: "HistoryGroups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Areas needs Projects first; Code and Name are both required.
            migrationBuilder.CreateTable(
                name: "Areas",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    ProjectId = table.Column<Guid>(nullable: false),
                    Code = table.Column<string>(nullable: false),
                    Name = table.Column<string>(nullable: false),
                    Description = table.Column<string>(nullable: true),
                    Color = table.Column<string>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Areas", x => x.Id);
                    // Cascade starts a chain: deleting a project deletes its areas, which deletes
                    // their sections, which deletes their labels, which deletes the packing rows
                    // of those labels. The chain fails with an error wherever an attachment or
                    // photo still points at an area, section or label being deleted, because those
                    // foreign keys have no delete rule.
                    table.ForeignKey(
                        name: "FK_Areas_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Cargoes needs both Customers and Projects to exist first. ProjectName is a separate
            // text column that no constraint keeps in step with Projects.Name, and AddressId has
            // no foreign key.
            migrationBuilder.CreateTable(
                name: "Cargoes",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Description = table.Column<string>(nullable: false),
                    ProjectId = table.Column<Guid>(nullable: true),
                    ProjectName = table.Column<string>(nullable: true),
                    CustomerId = table.Column<Guid>(nullable: true),
                    AddressId = table.Column<Guid>(nullable: true),
                    Departure = table.Column<string>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Cargoes", x => x.Id);
                    // Optional customer link with no delete rule: a customer referenced by any
                    // cargo can't be deleted.
                    table.ForeignKey(
                        name: "FK_Cargoes_Customers_CustomerId",
                        column: x => x.CustomerId,
                        principalTable: "Customers",
                        principalColumn: "Id");
                    // Optional project link, also without a delete rule, so a project with cargoes
                    // can't be deleted, although its areas would cascade.
                    table.ForeignKey(
                        name: "FK_Cargoes_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id");
                });

            // Sections needs Areas first; AreaId is required, so each section belongs to exactly
            // one area.
            migrationBuilder.CreateTable(
                name: "Sections",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    AreaId = table.Column<Guid>(nullable: false),
                    Code = table.Column<string>(nullable: false),
                    Name = table.Column<string>(nullable: false),
                    Description = table.Column<string>(nullable: true),
                    Tag = table.Column<string>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Sections", x => x.Id);
                    // Cascade: deleting an area deletes its sections, and through the Labels
                    // cascade their labels too.
                    table.ForeignKey(
                        name: "FK_Sections_Areas_AreaId",
                        column: x => x.AreaId,
                        principalTable: "Areas",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // CargoTransports needs Cargoes first. Status and CargoType hold their enums as ints;
            // CargoType may be null and its defined values start at 1. ShippingDate and Arrived
            // are required, Departure and LoadingDate may be null.
            migrationBuilder.CreateTable(
                name: "CargoTransports",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    CargoId = table.Column<Guid>(nullable: false),
                    Transport = table.Column<string>(nullable: true),
                    Status = table.Column<int>(nullable: false),
                    Shipment = table.Column<string>(nullable: true),
                    ShippingTo = table.Column<string>(nullable: true),
                    Type = table.Column<string>(nullable: true),
                    ShippingDate = table.Column<DateTime>(nullable: false),
                    Arrived = table.Column<DateTime>(nullable: false),
                    Departure = table.Column<DateTime>(nullable: true),
                    LoadingDate = table.Column<DateTime>(nullable: true),
                    TruckNr = table.Column<string>(nullable: true),
                    TrailerNr = table.Column<string>(nullable: true),
                    CMR = table.Column<string>(nullable: true),
                    DriversName = table.Column<string>(nullable: true),
                    CargoType = table.Column<int>(nullable: true),
                    Tare = table.Column<float>(nullable: true),
                    ContainerNr = table.Column<string>(nullable: true),
                    Net = table.Column<float>(nullable: true),
                    GrossWeight = table.Column<float>(nullable: true),
                    SealNr = table.Column<string>(nullable: true),
                    PackingType = table.Column<string>(nullable: true),
                    CountryOfOrigin = table.Column<string>(nullable: true),
                    PortOfLoading = table.Column<string>(nullable: true),
                    PortOfDischarge = table.Column<string>(nullable: true),
                    Shipper = table.Column<string>(nullable: true),
                    Info = table.Column<string>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CargoTransports", x => x.Id);
                    // Cascade: deleting a cargo deletes its transports and, through the
                    // PackingList cascade, their packing rows; photos still linked to one of those
                    // transports make the delete fail.
                    table.ForeignKey(
                        name: "FK_CargoTransports_Cargoes_CargoId",
                        column: x => x.CargoId,
                        principalTable: "Cargoes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Attachments needs both Areas and Sections. Both links are optional, so an attachment
            // may hang on an area, a section, both or neither; FileName is required.
            migrationBuilder.CreateTable(
                name: "Attachments",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    FileName = table.Column<string>(nullable: false),
                    AreaId = table.Column<Guid>(nullable: true),
                    SectionId = table.Column<Guid>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Attachments", x => x.Id);
                    // No delete rule: an area with attachments can't be deleted, which also stops
                    // the project cascade at that area.
                    table.ForeignKey(
                        name: "FK_Attachments_Areas_AreaId",
                        column: x => x.AreaId,
                        principalTable: "Areas",
                        principalColumn: "Id");
                    // Same for sections: attachments pointing at a section keep it, and the area
                    // above it, from being deleted.
                    table.ForeignKey(
                        name: "FK_Attachments_Sections_SectionId",
                        column: x => x.SectionId,
                        principalTable: "Sections",
                        principalColumn: "Id");
                });

            // Labels needs Codes, Icons and Sections first, and also points at itself. SectionId
            // is the only required link; code type, both icons and the parent are optional.
            // LastPrintedSize holds LabelSize as an int and may be null.
            migrationBuilder.CreateTable(
                name: "Labels",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Code = table.Column<string>(nullable: false),
                    PartName = table.Column<string>(nullable: true),
                    Description = table.Column<string>(nullable: true),
                    Tag = table.Column<string>(nullable: true),
                    GeneratedCodeFilepath = table.Column<string>(nullable: true),
                    SectionId = table.Column<Guid>(nullable: false),
                    ParentLabelId = table.Column<Guid>(nullable: true),
                    CodeTypeId = table.Column<Guid>(nullable: true),
                    LeftIconId = table.Column<Guid>(nullable: true),
                    RightIconId = table.Column<Guid>(nullable: true),
                    PrintingCount = table.Column<int>(nullable: false),
                    PhotosNeeded = table.Column<bool>(nullable: false),
                    LastPrintedSize = table.Column<int>(nullable: true),
                    OrderNr = table.Column<string>(nullable: true),
                    OrderItem = table.Column<string>(nullable: true),
                    Quantity = table.Column<string>(nullable: true),
                    LpOffline = table.Column<int>(nullable: true),
                    UserLp = table.Column<int>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Labels", x => x.Id);
                    // Deleting a code that labels use as their code type fails, since no delete
                    // rule is set.
                    table.ForeignKey(
                        name: "FK_Labels_Codes_CodeTypeId",
                        column: x => x.CodeTypeId,
                        principalTable: "Codes",
                        principalColumn: "Id");
                    // Both icon links target Icons, so one icon row can serve either side; neither
                    // link cascades, so an icon in use on any label can't be deleted.
                    table.ForeignKey(
                        name: "FK_Labels_Icons_LeftIconId",
                        column: x => x.LeftIconId,
                        principalTable: "Icons",
                        principalColumn: "Id");
                    // The constraint names differ only by column, which keeps the two links to
                    // Icons apart.
                    table.ForeignKey(
                        name: "FK_Labels_Icons_RightIconId",
                        column: x => x.RightIconId,
                        principalTable: "Icons",
                        principalColumn: "Id");
                    // Parent link within the same table; with no delete rule, a label that other
                    // labels name as parent can't be deleted while they remain.
                    table.ForeignKey(
                        name: "FK_Labels_Labels_ParentLabelId",
                        column: x => x.ParentLabelId,
                        principalTable: "Labels",
                        principalColumn: "Id");
                    // Cascade from sections: removing a section removes its labels, and the
                    // packing rows of those labels follow.
                    table.ForeignKey(
                        name: "FK_Labels_Sections_SectionId",
                        column: x => x.SectionId,
                        principalTable: "Sections",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // PackingList needs CargoTransports and Labels. Each row joins one label to one
            // transport, and both ids are required.
            migrationBuilder.CreateTable(
                name: "PackingList",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    LabelId = table.Column<Guid>(nullable: false),
                    TransportId = table.Column<Guid>(nullable: false),
                    Weight = table.Column<float>(nullable: true),
                    Info = table.Column<string>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackingList", x => x.Id);
                    // Cascade: deleting a transport deletes its packing rows.
                    table.ForeignKey(
                        name: "FK_PackingList_CargoTransports_TransportId",
                        column: x => x.TransportId,
                        principalTable: "CargoTransports",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a label deletes its packing rows too, so a packing row
                    // disappears when either side is deleted.
                    table.ForeignKey(
                        name: "FK_PackingList_Labels_LabelId",
                        column: x => x.LabelId,
                        principalTable: "Labels",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Photos needs CargoTransports and Labels. Both links are optional, so a photo may
            // belong to a label, a transport, both or neither.
            migrationBuilder.CreateTable(
                name: "Photos",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    FileName = table.Column<string>(nullable: false),
                    LabelId = table.Column<Guid>(nullable: true),
                    TransportId = table.Column<Guid>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Photos", x => x.Id);
                    // No delete rule: a transport with photos can't be deleted, which also stops
                    // the cargo cascade at it.
                    table.ForeignKey(
                        name: "FK_Photos_CargoTransports_TransportId",
                        column: x => x.TransportId,
                        principalTable: "CargoTransports",
                        principalColumn: "Id");
                    // Likewise a label with photos can't be deleted, which stops the section and
                    // project cascades at it.
                    table.ForeignKey(
                        name: "FK_Photos_Labels_LabelId",
                        column: x => x.LabelId,
                        principalTable: "Labels",
                        principalColumn: "Id");
                });

            // Comments is created last because it needs Attachments and Photos. PosXPercent and
            // PosYPercent are required floats, while the photo and attachment links are both
            // optional.
            migrationBuilder.CreateTable(
                name: "Comments",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    PosXPercent = table.Column<float>(nullable: false),
                    PosYPercent = table.Column<float>(nullable: false),
                    Comment = table.Column<string>(nullable: true),
                    PhotoId = table.Column<Guid>(nullable: true),
                    AttachmentId = table.Column<Guid>(nullable: true),
                    Lp = table.Column<int>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedBy = table.Column<string>(nullable: true),
                    LastModified = table.Column<DateTime>(nullable: true),
                    LastModifiedBy = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Comments", x => x.Id);
                    // No delete rule: an attachment with comments can't be deleted until they are
                    // removed.
                    table.ForeignKey(
                        name: "FK_Comments_Attachments_AttachmentId",
                        column: x => x.AttachmentId,
                        principalTable: "Attachments",
                        principalColumn: "Id");
                    // Same for photos: comments keep a photo from being deleted.
                    table.ForeignKey(
                        name: "FK_Comments_Photos_PhotoId",
                        column: x => x.PhotoId,
                        principalTable: "Photos",
                        principalColumn: "Id");
                });

            // Indexes follow, one for each foreign key column declared above, so joins on these
            // columns and the checks run when a referenced row is deleted can find matching rows
            // without scanning the whole table. They are plain, non-unique indexes, so any number
            // of rows may share the same parent.
            migrationBuilder.CreateIndex(
                name: "IX_Addresses_CustomerId",
                table: "Addresses",
                column: "CustomerId");

            migrationBuilder.CreateIndex(
                name: "IX_Areas_ProjectId",
                table: "Areas",
                column: "ProjectId");

            migrationBuilder.CreateIndex(
                name: "IX_Attachments_AreaId",
                table: "Attachments",
                column: "AreaId");

            migrationBuilder.CreateIndex(
                name: "IX_Attachments_SectionId",
                table: "Attachments",
                column: "SectionId");

            migrationBuilder.CreateIndex(
                name: "IX_Cargoes_CustomerId",
                table: "Cargoes",
                column: "CustomerId");

            migrationBuilder.CreateIndex(
                name: "IX_Cargoes_ProjectId",
                table: "Cargoes",
                column: "ProjectId");

            migrationBuilder.CreateIndex(
                name: "IX_CargoTransports_CargoId",
                table: "CargoTransports",
                column: "CargoId");

            migrationBuilder.CreateIndex(
                name: "IX_Comments_AttachmentId",
                table: "Comments",
                column: "AttachmentId");

            migrationBuilder.CreateIndex(
                name: "IX_Comments_PhotoId",
                table: "Comments",
                column: "PhotoId");

            // Index on the self-reference, used when looking up the customers linked to a given
            // customer.
            migrationBuilder.CreateIndex(
                name: "IX_Customers_CustomerId",
                table: "Customers",
                column: "CustomerId");

            migrationBuilder.CreateIndex(
                name: "IX_Histories_HistoryGroupId",
                table: "Histories",
                column: "HistoryGroupId");

            migrationBuilder.CreateIndex(
                name: "IX_HistoryGroups_CodeId",
                table: "HistoryGroups",
                column: "CodeId");

            migrationBuilder.CreateIndex(
                name: "IX_Labels_CodeTypeId",
                table: "Labels",
                column: "CodeTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_Labels_LeftIconId",
                table: "Labels",
                column: "LeftIconId");

            // Index on ParentLabelId, used when finding the child labels of a label.
            migrationBuilder.CreateIndex(
                name: "IX_Labels_ParentLabelId",
                table: "Labels",
                column: "ParentLabelId");

            migrationBuilder.CreateIndex(
                name: "IX_Labels_RightIconId",
                table: "Labels",
                column: "RightIconId");

            migrationBuilder.CreateIndex(
                name: "IX_Labels_SectionId",
                table: "Labels",
                column: "SectionId");

            // PackingList gets one index per side, and no unique index covers LabelId and
            // TransportId together, so the same label can be packed onto the same transport more
            // than once.
            migrationBuilder.CreateIndex(
                name: "IX_PackingList_LabelId",
                table: "PackingList",
                column: "LabelId");

            migrationBuilder.CreateIndex(
                name: "IX_PackingList_TransportId",
                table: "PackingList",
                column: "TransportId");

            migrationBuilder.CreateIndex(
                name: "IX_Photos_LabelId",
                table: "Photos",
                column: "LabelId");

            migrationBuilder.CreateIndex(
                name: "IX_Photos_TransportId",
                table: "Photos",
                column: "TransportId");

            migrationBuilder.CreateIndex(
                name: "IX_Projects_CustomerId",
                table: "Projects",
                column: "CustomerId");

            migrationBuilder.CreateIndex(
                name: "IX_Sections_AreaId",
                table: "Sections",
                column: "AreaId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down removes everything Up created, dropping tables so that each goes only after
            // every table whose foreign keys point at it: leaf tables such as Addresses, Comments
            // and Histories first, Customers last. Dropping a table also drops its indexes and
            // foreign keys, so no separate index drops are needed. All data in these tables is
            // lost.
            migrationBuilder.DropTable(
                name: "Addresses");

            migrationBuilder.DropTable(
                name: "Comments");

            migrationBuilder.DropTable(
                name: "Employees");

            migrationBuilder.DropTable(
                name: "Histories");

            migrationBuilder.DropTable(
                name: "PackingList");

            migrationBuilder.DropTable(
                name: "Tasks");

            migrationBuilder.DropTable(
                name: "UserProjectPermissions");

            migrationBuilder.DropTable(
                name: "Vehicles");

            // Attachments can go now because Comments, its only dependent, is already dropped.
            migrationBuilder.DropTable(
                name: "Attachments");

            migrationBuilder.DropTable(
                name: "Photos");

            // HistoryGroups follows Histories, the table that pointed at it.
            migrationBuilder.DropTable(
                name: "HistoryGroups");

            // CargoTransports waits until PackingList and Photos are gone.
            migrationBuilder.DropTable(
                name: "CargoTransports");

            // Labels waits for PackingList and Photos; its reference to itself needs no earlier
            // drop.
            migrationBuilder.DropTable(
                name: "Labels");

            migrationBuilder.DropTable(
                name: "Cargoes");

            // Codes waits until both HistoryGroups and Labels, its two dependents, are gone.
            migrationBuilder.DropTable(
                name: "Codes");

            migrationBuilder.DropTable(
                name: "Icons");

            // Sections waits for Labels and Attachments; Areas then waits for Sections.
            migrationBuilder.DropTable(
                name: "Sections");

            migrationBuilder.DropTable(
                name: "Areas");

            migrationBuilder.DropTable(
                name: "Projects");

            // Customers goes last, after Addresses, Projects and Cargoes; its reference to itself
            // doesn't block its own drop.
            migrationBuilder.DropTable(
                name: "Customers");
        }
    }
}
