/*
 * Renders the packings of one cargo transport into a PDF, either a packing list or a partcode
 * list. Handle loads the transport and returns null when it is absent. It then builds an HTML
 * totals block and reads the active packings ordered by Lp, mapping them into packing rows and
 * partcode rows. Next it fills an HTML template from the Templates folder with transport details,
 * both tables and the totals, and passes the HTML to the PDF service. The overrides supply the
 * base handler's query, search predicate and sort.
 */
using AutoMapper;
using Prilarix.Application.Features.FileActions;
using Prilarix.Application.Models.PackingLists;
using Prilarix.Application.Services.PdfService;
using Prilarix.Domain.Entities;
using Prilarix.Domain.Enums;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;

namespace Prilarix.Application.Features.Packings.Commands.ExportPackingsToPdf;

public class ExportPackingsToPdfCommandHandler :
    ExportToFileBaseHandler<PackingEntity, ExportPackingsToPdfCommand, byte[]>
{
    private readonly IPdfService _pdfService;

    public ExportPackingsToPdfCommandHandler(IPrilarixDbContext dbContext, IMapper mapper, IPdfService pdfService) : base(dbContext, mapper)
    {
        this._pdfService = pdfService;
    }

    public override async Task<byte[]> Handle(ExportPackingsToPdfCommand request, CancellationToken cancellationToken)
    {
        // There are five packing table titles with a blank first one, matching the five cells of
        // each totals row, which put Tare, Net and their sum under Weight (kg); Tare 2000 and Net
        // 8000 give a Total of 10000.
        var columnValuesArray = new List<string> { "", "Item", "Qty", "Weight (kg)", "Info" };
        // Four titles for the partcode table header, set as @partcodeColumnNames.
        var partcodeColumnsValuesArray = new List<string> { "Item", "Code Ref.", "Tag", "Description of goods" };

        var transport = await this.DbContext.CargoTransports.Where(x => x.Id ==  request.CargoTransportId).FirstOrDefaultAsync(cancellationToken);
        // A missing transport ends the export with a null result before any template is read.
        if (transport == null)
        {
            return null;
        }


        //Total weight

        var totalInfo = $"<tr><th></th><th>Tare Weight</th><th></th><th>{transport.Tare}</th><th></th></tr>" +
            $"<tr><th></th><th>Net Weight</th><th></th><th>{transport.Net}</th><th></th></tr>" +
            $"<tr><th></th><th>Total</th><th></th><th>{transport.Tare + transport.Net}</th><th></th></tr>";

        // Rows from GetResult are sorted by Lp here, and both mapped lists are built from this one
        // list, so packing and partcode rows share the same order.
        var selectedPackings = GetResult(request).OrderBy(x => x.Lp).ToList();


        //Get csv lists
         var  selectedPackingsPdf = GeneratePackingsPdfModel(selectedPackings);
         var selectedPartcode = GeneratePartcodePdfModel(selectedPackings);



        // Template paths are relative to the process working directory, so the Templates folder
        // must exist there at run time.
        var pathToFile = Path.Combine(Directory.GetCurrentDirectory(), "Templates", "PackingListPdfTemplate.html");
        var title = "Packing List";

        // Packing true keeps the packing list template and title; false switches both to the
        // partcode list, while both tables are still built and passed either way.
        if (!request.Packing)
        { 
        pathToFile = Path.Combine(Directory.GetCurrentDirectory(), "Templates", "PartcodeListPdfTemplate.html");
        title = "Partcode List";

        }

        var htmlContent = await File.ReadAllTextAsync(pathToFile);
        // cargoSize starts as an empty instance and is replaced by the table entry for the cargo
        // type; the size text reads it only when CargoType has a value.
        CargoTypeSizes cargoSize = new CargoTypeSizes();

        if (transport.CargoType != null)
        {
            cargoSize = CargoTypeSizesData.Sizes[transport.CargoType.Value];
        }

        // Each SetParameter pairs an @ placeholder with text: null transport fields become empty
        // strings, and a missing cargo type gives "No information" for size and an empty type. The
        // date line uses the local clock's current date as dd.MM.yyyy with an " r." suffix.
        var htmlContentBuilder = new HtmlDocumentBuilder()
            .WithTemplate(htmlContent)
            .SetParameter("@title", title)
            .SetParameter("@producer", "Prilarix")
            .SetParameter("@date", $"Date: {DateTime.Now:dd.MM.yyyy} r.")
            .SetParameter("@transportNr", transport.Transport ?? "")
            .SetParameter("@shippingDate", transport.ShippingDate.ToString("dd-MM-yyyy") ?? "")
            .SetParameter("@destination", transport.ShippingTo ?? "")
            .SetParameter("@containerNr", transport.ContainerNr ?? "")
            .SetParameter("@shipmentNr", transport.Shipment ?? "")
            .SetParameter("@packingListNr", transport.Transport ?? "")
            .SetParameter("@containerSize", transport.CargoType == null ? "No information" : $"L: {cargoSize?.Length} W: {cargoSize?.Width} H: {cargoSize?.Height}" )
            .SetParameter("@type", transport.CargoType == null ? "" : CargoDecoder(transport.CargoType))
            .SetParameter("@sealNr", transport.SealNr ?? "")
            .SetParameter("@originCountry", transport.CountryOfOrigin ?? "")
            .SetParameter("@loadingDate", transport.LoadingDate?.ToString("dd-MM-yyyy") ?? "")
            .SetParameter("@tare", transport.Tare.ToString() ?? "")
            .SetParameter("@cargoWeight", (transport.Tare + transport.Net).ToString() ?? "")
            .SetParameter("@net", transport.Net.ToString() ?? "")
            .SetParameter("@trailer", transport.TrailerNr ?? "")
            .SetParameter("@truck", transport.TruckNr ?? "")
            .SetParameter("@shipper", transport.Shipper ?? "")
            .SetParameter("@portOfLoading", transport.PortOfLoading ?? "")
            .SetParameter("@portOfDischarge", transport.PortOfDischarge ?? "")
            .SetTableNames("@columnNames", columnValuesArray.ToArray())
            .SetTableNames("@partcodeColumnNames", partcodeColumnsValuesArray.ToArray())
            .SetModelTable<PackingCsvViewModel>("@products", selectedPackingsPdf)
            .SetModelTable<PartcodeViewModel>("@partcode", selectedPartcode)
            .SetParameter("@totalInfo", totalInfo)
            .Build();

        // The fully substituted HTML is converted to PDF bytes, which are the export result.
        var pdfBytes = _pdfService.ToPdf(htmlContentBuilder);

        return pdfBytes;
    }

    protected override IQueryable<PackingEntity> GetFilteredQuery(ExportPackingsToPdfCommand request)
    {
        // Unlike the CSV export, this include chain stops at Area and does not include Project.
        return this.DbSet.Where(x => x.IsActive && x.TransportId == request.CargoTransportId)
            .Include(p => p.Transport)
            .Include(p => p.Label)
            .ThenInclude(p => p.Section)
            .ThenInclude(p => p.Area);

    }

    protected override System.Linq.Expressions.Expression<Func<PackingEntity, bool>> FilterExpression(string word)
    {
        // The word goes straight into LIKE, so callers supply any wildcards; a packing matches on
        // Info, Weight as text or its label's Description.
        return (PackingEntity c) => EF.Functions.Like(c.Info, word)
                                                   || EF.Functions.Like(c.Weight.ToString(), word)
                                           || EF.Functions.Like(c.Label.Description, word);
    }

    protected override IQueryable<PackingEntity> GetOrderBy(IQueryable<PackingEntity> query, string orderBy, bool desc)
    {

        // orderBy is matched case-insensitively; null or an unlisted name falls back to Lp
        // ascending and ignores desc, while "Weight" with desc true sorts heaviest first.
        return (orderBy?.ToLower()) switch
        {
            "lp" => desc ? query.OrderByDescending(_ => _.Lp) : query.OrderBy(_ => _.Lp),
            "created" => desc ? query.OrderByDescending(_ => _.Created) : query.OrderBy(_ => _.Created),
            "createdby" => desc ? query.OrderByDescending(_ => _.CreatedBy) : query.OrderBy(_ => _.CreatedBy),
            "lastmodified" => desc ? query.OrderByDescending(_ => _.LastModified) : query.OrderBy(_ => _.LastModified),
            "lastmodifiedby" => desc ? query.OrderByDescending(_ => _.LastModifiedBy) : query.OrderBy(_ => _.LastModifiedBy),
            "item" => desc ? query.OrderByDescending(_ => _.Label.Description) : query.OrderBy(_ => _.Label.Description),
            "info" => desc ? query.OrderByDescending(_ => _.Info) : query.OrderBy(_ => _.Info),
            "weight" => desc ? query.OrderByDescending(_ => _.Weight) : query.OrderBy(_ => _.Weight),
            _ => query.OrderBy(_ => _.Lp),
        };
    }

    /// <summary>
    /// Maps each packing to a packing table row with AutoMapper, keeping input order; empty input
    /// gives an empty list.
    /// </summary>
    private List<PackingCsvViewModel> GeneratePackingsPdfModel(
    IEnumerable<PackingEntity> packings)
    {
        var selectedPackings = new List<PackingCsvViewModel>();
        foreach (var item in packings)
        {
            var model = Mapper.Map<PackingCsvViewModel>(item);
            selectedPackings.Add(model);
        }

        return selectedPackings;
    }
    /// <summary>
    /// Same mapping loop, producing the partcode table rows.
    /// </summary>
    private List<PartcodeViewModel> GeneratePartcodePdfModel(
    IEnumerable<PackingEntity> packings)
    {
        var selectedPartcode = new List<PartcodeViewModel>();
        foreach (var item in packings)
        {
            var model = Mapper.Map<PartcodeViewModel>(item);
            selectedPartcode.Add(model);
        }

        return selectedPartcode;
    }

    private string CargoDecoder(CargoType? value)
    {
        if (value != null)
        {
            switch (value)
            {
                case CargoType.TwentyFtFlatRackContainer:
                    return "Twenty Ft Flat Rack Container";
                case CargoType.TwentyFtHighCubeDryContainers:
                    return "Twenty Ft High Cube Dry Containers";
                case CargoType.TwentyFtOpenTopContainers:
                    return "Twenty Ft Open Top Containers";
                case CargoType.TwentyFtStandardDryContainer:
                    return "Twenty Ft Standard Dry Container";
                case CargoType.FortyFtFlatRackContainer:
                    return "Forty Ft Flat Rack Container";
                case CargoType.FortyFtHighCubeDryContainers:
                    return "Forty Ft High Cube Dry Containers";
                case CargoType.FortyFtHighCubeReeferContainer:
                    return "Forty Ft High Cube Reefer Container";
                case CargoType.FortyFtOpenTopContainer:
                    return "Forty Ft Open Top Container";
                case CargoType.FortyFtStandardDryContainer:
                    return "Forty Ft Standard Dry Container";
                case CargoType.FortyFiveFtHighCubeDryContainers:
                    return "Forty Five Ft High Cube Dry Containers";
                case CargoType.FortyFiveFtHighCubeReeferContainer:
                    return "Forty Five Ft High Cube Reefer Container";
                case CargoType.Truck3Axles:
                    return "Truck 3 Axles";
                case CargoType.TruckSemitrailer:
                    return "Truck Semitrailer";
                case CargoType.TruckSemitrailerFlatbed:
                    return "Truck Semitrailer Flatbed";
                default:
                    return "Unknown status";
            }
        }


        return "Unknown status";

    }
}
