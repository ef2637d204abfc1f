/*
 * Seeds two cargoes for the cargo tests. The first belongs to a project and has one active
 * transport in each status, one inactive transport, packings and photos. The second has its own
 * customer, no project and a single transport. Created values are spaced an hour or a day apart so
 * that default orderings are fixed. Photo files are written for some photos only, so the tests can
 * tell which photos are dropped for lacking a file.
 */
using Prilarix.Domain.Entities;
using Prilarix.Domain.Enums;

namespace Prilarix.Tests;

/// <summary>
/// Two cargoes, the first with transports in every status, packings and photos.
/// </summary>
public class CargoFixture : ApiFactory
{
    public static readonly Guid CustomerId = Guid.NewGuid(), ProjectId = Guid.NewGuid(), SteelCargoId = Guid.NewGuid(), WoodCargoId = Guid.NewGuid();
    public static readonly Guid T1 = Guid.NewGuid(), T2 = Guid.NewGuid(), PhotoId = Guid.NewGuid();
    /// <summary>
    /// Fixed timestamp from which every seeded Created value is offset.
    /// </summary>
    public static readonly DateTime Created = new(2024, 3, 1, 8, 0, 0);

    public CargoFixture()
    {
        var customer = new CustomerEntity { Id = CustomerId, Name = "Acme" };
        var project = new ProjectEntity { Id = ProjectId, Name = "Harbour", Customer = customer };
        var area = new AreaEntity { Project = project, Code = "A1", Name = "Hall", Color = "red" };
        var section = new SectionEntity { Area = area, Code = "S1", Name = "Deck" };
        var beam = new LabelEntity { Section = section, Code = "B10", Description = "Steel beam", Tag = "TG-1" };
        var bolt = new LabelEntity { Section = section, Code = "B11", Description = "Bolt box", Tag = "TG-2", ParentLabel = beam };
        // The wood cargo is created a day after the steel one and has no project, so project
        // filters keep only the steel cargo. Its customer's name is what the search in the cargo
        // list test is expected to find.
        var steel = new CargoEntity { Id = SteelCargoId, Description = "Steel cargo", Project = project, Customer = customer, Created = Created };
        var wood = new CargoEntity { Id = WoodCargoId, Description = "Wood cargo", Customer = new CustomerEntity { Name = "Bolt" }, Created = Created.AddDays(1) };

        // Seeding the transports also adds the cargoes, customers, project, area, section and
        // labels through their navigation properties. T1 arrives today, so it is the only
        // transport counted as arrived today, and its fields fill the CSV columns the export test
        // reads. T5 is inactive and T6 belongs to the wood cargo. T1 gets two active packings (100
        // and 250) and one inactive packing of 999. Its photos are one with a comment, one without
        // a file and one inactive, and T2's three photos are a day apart.
        Seed(
            new CargoTransportEntity
            {
                Id = T1, Cargo = steel, Transport = "TR-1", Status = TransportStatus.Waiting, Arrived = DateTime.Today.AddHours(9), ShippingDate = new DateTime(2024, 6, 2),
                LoadingDate = new DateTime(2024, 6, 1), Tare = 1000, Net = 5000, GrossWeight = 6000, CargoType = CargoType.TwentyFtStandardDryContainer, CreatedBy = "ann",
                Shipment = "SH-1", SealNr = "SEAL-1", ShippingTo = "Oslo", ContainerNr = "CONT-1", CountryOfOrigin = "Poland", PortOfLoading = "Gdansk", PortOfDischarge = "Bergen",
                Shipper = "Shipco", TruckNr = "TRK-1", TrailerNr = "TRL-1", Created = Created
            },
            new CargoTransportEntity
            {
                Id = T2, Cargo = steel, Transport = "TR-2", Status = TransportStatus.Loading, Arrived = new DateTime(2024, 5, 1, 14, 0, 0), Tare = 2000, Net = 1000, GrossWeight = 3000,
                CargoType = CargoType.TruckSemitrailer, CreatedBy = "bob", ShippingTo = "Riga", Created = Created.AddHours(1)
            },
            new CargoTransportEntity { Cargo = steel, Transport = "TR-3", Status = TransportStatus.LoadedAndWaiting, Arrived = new DateTime(2024, 5, 2), Tare = 10, Net = 1, CargoType = CargoType.FortyFtStandardDryContainer, CreatedBy = "cid", Created = Created.AddHours(2) },
            new CargoTransportEntity { Cargo = steel, Transport = "TR-4", Status = TransportStatus.LoadedAndShipped, Arrived = new DateTime(2024, 5, 3), CreatedBy = "cid", Created = Created.AddHours(3) },
            new CargoTransportEntity { Cargo = steel, Transport = "TR-5", Status = TransportStatus.Waiting, Arrived = new DateTime(2024, 5, 4), IsActive = false, Created = Created.AddHours(4) },
            new CargoTransportEntity { Cargo = wood, Transport = "TR-6", Status = TransportStatus.Waiting, Arrived = new DateTime(2024, 5, 5), CreatedBy = "ann", Created = Created.AddHours(5) },
            new PackingEntity { Label = beam, TransportId = T1, Weight = 100, Info = "crate one", Lp = 1 },
            new PackingEntity { Label = bolt, TransportId = T1, Weight = 250, Info = "crate two", Lp = 2 },
            new PackingEntity { Label = beam, TransportId = T1, Weight = 999, IsActive = false, Lp = 3 },
            new PhotoEntity { Id = PhotoId, TransportId = T1, FileName = "t1-a.jpg" },
            new PhotoEntity { TransportId = T1, FileName = "t1-missing.jpg" },
            new PhotoEntity { TransportId = T1, FileName = "t1-old.jpg", IsActive = false },
            new PhotoEntity { TransportId = T2, FileName = "t2-a.jpg", Created = Created },
            new PhotoEntity { TransportId = T2, FileName = "t2-b.jpg", Created = Created.AddDays(1) },
            new PhotoEntity { TransportId = T2, FileName = "t2-c.jpg", Created = Created.AddDays(2) },
            new CommentEntity { PhotoId = PhotoId, Comment = "dent" });

        // Each file holds three bytes, the last being the length of the name. "t1-a.jpg" has 8
        // characters and so gives {1, 2, 8}. No file is written for t1-missing.jpg.
        foreach (var file in new[] { "t1-a.jpg", "t1-old.jpg", "t2-a.jpg", "t2-b.jpg", "t2-c.jpg" })
            File.WriteAllBytes(Path.Combine(TransportsPath, file), new byte[] { 1, 2, (byte)file.Length });
    }
}
