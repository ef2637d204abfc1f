/*
 * Builds one connected object graph, hands it to the inherited Seed, and then writes the files
 * that the icons and photos point at. Several objects are never passed to Seed themselves: acme,
 * bolt, project, hall, deck, steel, b2 and the transport. They are reachable only through
 * navigation properties of seeded objects, and the tests expect them to exist. Created dates,
 * IsActive flags and Lp values are set so that each listing in MediatorTests has one expected
 * order and leaves out known rows.
 */
using Prilarix.Domain.Entities;

namespace Prilarix.Tests;

/// <summary>
/// Customers with contact persons and addresses, icons, a project with areas, sections, labels,
/// photos and history, a template project, and a transport with packings.
/// </summary>
public class ProjectFixture : ApiFactory
{
    /// <summary>
    /// Static ids let the tests address seeded rows; each gets one value for the whole run.
    /// </summary>
    public static readonly Guid AcmeId = Guid.NewGuid(), ProjectId = Guid.NewGuid(), SectionId = Guid.NewGuid(), RoofId = Guid.NewGuid(), TransportId = Guid.NewGuid();
    public static readonly Guid B10 = Guid.NewGuid(), B2 = Guid.NewGuid(), C1 = Guid.NewGuid(), LabelHistoryId = Guid.NewGuid();
    /// <summary>
    /// Day offsets fix the newest-first and creation orders, and the selectable project labels are
    /// checked against this value.
    /// </summary>
    public static readonly DateTime Day = new(2024, 2, 1);

    public ProjectFixture()
    {
        var acme = new CustomerEntity { Id = AcmeId, Name = "Acme", City = "Oslo", Country = "Norway", Created = Day };
        var bolt = new CustomerEntity { Name = "Bolt", City = "Riga", Created = Day.AddDays(1) };
        var project = new ProjectEntity { Id = ProjectId, Name = "Harbour", Code = "P1", Customer = acme, UseSpecialLabels = true, Created = Day };
        // Hall is created after Yard, so creation order lists A2 before A1, while name order lists
        // A1 first.
        var hall = new AreaEntity { Project = project, Code = "A1", Name = "Hall", Color = "red", Created = Day.AddDays(2) };
        var yard = new AreaEntity { Project = project, Code = "A2", Name = "Yard", Created = Day.AddDays(1) };
        var deck = new SectionEntity { Id = SectionId, Area = hall, Code = "S1", Name = "Deck" };
        var steel = new CodeEntity { Name = "Steel" };
        // B2 is C1's parent and needs photos but gets none. B10 needs photos and has one active
        // photo, which makes the photo stats count 1.
        var b2 = new LabelEntity { Id = B2, Section = deck, Code = "B2", Description = "Frame", Tag = "T2", PhotosNeeded = true, Lp = 2 };
        var b10 = new LabelEntity { Id = B10, Section = deck, Code = "B10", Description = "Beam", PhotosNeeded = true, CodeType = steel, Lp = 1 };
        // C1 has no description of its own.
        var c1 = new LabelEntity { Id = C1, Section = deck, Code = "C1", ParentLabel = b2, Lp = 3 };
        var photo = new PhotoEntity { Label = b10, FileName = "b10.jpg" };
        // One transport is shared by both packings, and its cargo exists only through this
        // reference.
        var transport = new CargoTransportEntity { Id = TransportId, Transport = "TR-9", Cargo = new CargoEntity { Description = "Cargo" } };

        // Zed belongs to Bolt and so drops out of Acme's contact persons. The template's roof
        // section, RoofId, holds D2 and its inactive parent D1. B2 is seeded only through c1's
        // ParentLabel.
        Seed(
            new CustomerEntity { Name = "Jan", isContactPerson = true, Customer = acme, Created = Day },
            new CustomerEntity { Name = "Eva", isContactPerson = true, Customer = acme, Created = Day.AddDays(1) },
            new CustomerEntity { Name = "Zed", isContactPerson = true, Customer = bolt },
            new AddressEntity { Customer = acme, Street = "Main St", City = "Oslo", PostalCode = "0150", Country = "Norway", Created = Day },
            new AddressEntity { Customer = acme, Street = "Dock Rd", City = "Bergen", Created = Day.AddDays(1) },
            new AddressEntity { Customer = bolt, Street = "Kalku", City = "Riga" },
            new IconEntity { Name = "arrow", Filepath = Path.Combine(Folder, "arrow.png"), Created = Day },
            new IconEntity { Name = "lost", Filepath = Path.Combine(Folder, "lost.png"), Created = Day.AddDays(1) },
            new IconEntity { Name = "old", Filepath = Path.Combine(Folder, "arrow.png"), IsActive = false },
            new ProjectEntity { Name = "Template name", TemplateName = "Tpl", IsTemplate = true, Created = Day,
                Areas = { new AreaEntity { Code = "T1", Name = "Roof", Sections = { new SectionEntity { Id = RoofId, Code = "S2", Name = "Roof" } } } } },
            new AreaEntity { Project = project, Code = "A0", Name = "Gone", IsActive = false },
            yard,
            new LabelEntity { SectionId = RoofId, Code = "D2", ParentLabel = new LabelEntity { SectionId = RoofId, Code = "D1", IsActive = false } },
            new AttachmentEntity { Section = deck, FileName = "deck.pdf" },
            new LabelEntity { Section = deck, Code = "A3", Lp = 4 },
            new LabelEntity { Section = deck, Code = "A4", IsActive = false },
            b10, c1,
            photo,
            new PhotoEntity { Label = b10, FileName = "b10-old.jpg", IsActive = false },
            new CommentEntity { Photo = photo, Comment = "bent" },
            new HistoryGroupEntity { ProjectId = ProjectId, ChangedObject = "Project", Created = Day, Histories = { new HistoryEntity { PropertyName = "Name", OldValue = "Port", NewValue = "Harbour" } } },
            new HistoryGroupEntity { ProjectId = ProjectId, LabelId = LabelHistoryId, ChangedObject = "Label", Created = Day.AddDays(1) },
            new HistoryGroupEntity { LabelId = LabelHistoryId, ChangedObject = "Label", Created = Day.AddDays(2) },
            new PackingEntity { Label = b10, Transport = transport, Weight = 100, Info = "first", Lp = 1 },
            new PackingEntity { Label = c1, Transport = transport, Weight = 50, Info = "second", Lp = 2 });

        // Files are written after seeding. lost.png is never created, so that icon has no bytes,
        // and the inactive "old" icon points at the same arrow.png.
        File.WriteAllBytes(Path.Combine(Folder, "arrow.png"), new byte[] { 7 });
        // The active photo's bytes {9, 9} are what GetLabelPhotosQuery is expected to return. The
        // inactive photo's single byte must not appear.
        File.WriteAllBytes(Path.Combine(LabelPhotosPath, "b10.jpg"), new byte[] { 9, 9 });
        File.WriteAllBytes(Path.Combine(LabelPhotosPath, "b10-old.jpg"), new byte[] { 1 });
    }
}
