/*
 * Produces a PDF list of active cargo transports. The rows come from the base class's GetResult,
 * and this class overrides the base hooks for the filtered query, the search predicate and the
 * sort order. Each entity is mapped to a row model and placed in an HTML template read from disk,
 * together with fixed header labels. IPdfService then turns the resulting HTML into the returned
 * byte array. The handler touches no state between calls apart from the injected services.
 */
using AutoMapper;
using Prilarix.Application.Features.FileActions;
using Prilarix.Application.Models.Cargoes;
using Prilarix.Application.Services.PdfService;
using Prilarix.Domain.Entities;
using Prilarix.Persistance.Context;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Prilarix.Application.Features.CargoTransports.Commands.ExportCargoTransportsToPdf;

public class ExportCargoTransportsToPdfCommandHandler
    : ExportToFileBaseHandler<CargoTransportEntity, ExportCargoTransportsToPdfCommand, byte[]>
{
    /// <summary>
    /// Converts the finished HTML string into PDF bytes.
    /// </summary>
    private readonly IPdfService _pdfService;

    public ExportCargoTransportsToPdfCommandHandler(
        IPrilarixDbContext dbContext,
        IMapper mapper,
        IPdfService pdfService)
        : base(dbContext, mapper)
    {
        _pdfService = pdfService;
    }

    public override async Task<byte[]> Handle(ExportCargoTransportsToPdfCommand request, CancellationToken cancellationToken)
    {
        // There are eleven header labels for the template's @columnNames placeholder. Nothing here
        // ties them to the row model's properties, so they must be kept in step with the row
        // columns by hand.
        var columnValuesArray = new List<string>
        {
            "Transport",
            "ShippingDate",
            "Shipment",
            "Arrived",
            "Cargo Type",
            "Gross Weight",
            "Net",
            "Seal Nr",
            "Status",
            "Shipping To",
            "Added By"
        };

        // ToList runs the query and loads every matching transport into memory before the rows are
        // mapped.
        var filteredTransports = GetResult(request)
            .ToList();

        List<CargoTransportCsvViewModel> selectedTransports =
            GenerateCargoTransportPdfModel(filteredTransports);

        // The template path is resolved against the process's current working directory, not the
        // assembly folder. If the file is missing, the read throws and no PDF is produced.
        var readtext = await File.ReadAllTextAsync(Path.Combine(Directory.GetCurrentDirectory(),
            "Templates", "PageablePdfTemplate.html"));

        // The date placeholder uses server local time, formatted as two-digit day, two-digit month
        // and four-digit year separated by dots, followed by " r.".
        var htmlStr = new HtmlDocumentBuilder()
            .WithTemplate(readtext)
            .SetParameter("@title", "Transport List")
            .SetParameter("@producer", "Prilarix")
            .SetParameter("@date", $"Date: {DateTime.Now:dd.MM.yyyy} r.")
            .SetTableNames("@columnNames", columnValuesArray.ToArray())
            .SetModelTable("@products", selectedTransports)
            .Build();
        var pdf = _pdfService.ToPdf(htmlStr);
        return pdf;
    }

    /// <summary>
    /// Only active transports are returned. A null filter turns its Where clause into the constant
    /// true, so that condition is skipped. The arrival filter compares date parts only, so a
    /// transport that arrived at 14:30 matches a filter for any time on that day. Photos and Cargo
    /// are included so they are available when the entities are mapped.
    /// </summary>
    protected override IQueryable<CargoTransportEntity> GetFilteredQuery(ExportCargoTransportsToPdfCommand request)
    {
        return DbSet
            .Where(x => x.IsActive == true)
            .Include(p => p.Photos)
            .Include(p => p.Cargo)
            .Where(p => request.CargoId != null ? p.CargoId == request.CargoId : true)
            .Where(p => request.ProjectId != null ? p.Cargo.ProjectId == request.ProjectId : true)
            .Where(p => request.ArrivalDate != null ? p.Arrived.Date == request.ArrivalDate.Value.Date : true);
    }

    /// <summary>
    /// The word is used as a LIKE pattern exactly as passed, so the caller must add any %
    /// wildcards. The date columns are converted to text before matching, and their text format
    /// depends on the database provider. The string columns are checked for null before LIKE is
    /// applied.
    /// </summary>
    protected override Expression<Func<CargoTransportEntity, bool>> FilterExpression(string word)
    {
        return c =>
              (c.Transport != null && EF.Functions.Like(c.Transport, word)) ||
              (EF.Functions.Like(c.ShippingDate.ToString(), word)) ||
              (c.Shipment != null && EF.Functions.Like(c.Shipment, word)) ||
              (EF.Functions.Like(c.Arrived.ToString(), word)) ||
              (c.SealNr != null && EF.Functions.Like(c.SealNr, word)) ||
              (c.ShippingTo != null && EF.Functions.Like(c.ShippingTo, word));
    }

    /// <summary>
    /// The key is lowercased, so "GrossWeight" and "grossweight" both sort by GrossWeight. A null
    /// or unrecognised key falls to the default branch, which sorts by Created ascending and
    /// ignores desc.
    /// </summary>
    protected override IQueryable<CargoTransportEntity> GetOrderBy(
        IQueryable<CargoTransportEntity> query,
        string orderBy,
        bool desc)
    {
        orderBy = orderBy?.ToLower();

        return orderBy switch
        {
            "transport" => desc
                ? query.OrderByDescending(_ => _.Transport)
                : query.OrderBy(_ => _.Transport),

            "shipment" => desc
                ? query.OrderByDescending(_ => _.Shipment)
                : query.OrderBy(_ => _.Shipment),

            "type" => desc
                ? query.OrderByDescending(_ => _.Type)
                : query.OrderBy(_ => _.Type),

            "trucknr" => desc
                ? query.OrderByDescending(_ => _.TruckNr)
                : query.OrderBy(_ => _.TruckNr),

            "cmr" => desc
                ? query.OrderByDescending(_ => _.CMR)
                : query.OrderBy(_ => _.CMR),

            "tare" => desc
                ? query.OrderByDescending(_ => _.Tare)
                : query.OrderBy(_ => _.Tare),

            "net" => desc
                ? query.OrderByDescending(_ => _.Net)
                : query.OrderBy(_ => _.Net),

            "grossweight" => desc
                ? query.OrderByDescending(_ => _.GrossWeight)
                : query.OrderBy(_ => _.GrossWeight),

            "sealnr" => desc
                ? query.OrderByDescending(_ => _.SealNr)
                : query.OrderBy(_ => _.SealNr),

            "shippingto" => desc
                ? query.OrderByDescending(_ => _.ShippingTo)
                : query.OrderBy(_ => _.ShippingTo),

            "info" => desc
                ? query.OrderByDescending(_ => _.Info)
                : query.OrderBy(_ => _.Info),

            "status" => desc
                ? query.OrderByDescending(_ => _.Status)
                : query.OrderBy(_ => _.Status),

            "cargotype" => desc
                ? query.OrderByDescending(_ => _.CargoType)
                : query.OrderBy(_ => _.CargoType),

            _ => query.OrderBy(_ => _.Created)
        };
    }

    /// <summary>
    /// The mapping runs in two steps, entity to CargoTransportViewModel and then to the CSV row
    /// model, so the existing view-model mapping is reused. The output keeps the order of the
    /// input.
    /// </summary>
    private List<CargoTransportCsvViewModel> GenerateCargoTransportPdfModel(IEnumerable<CargoTransportEntity> transports)
    {
        List<CargoTransportCsvViewModel> transportsView = new();
        foreach (var transport in transports)
        {
            var transportView = Mapper.Map<CargoTransportViewModel>(transport);
            var transportViewModel = Mapper.Map<CargoTransportCsvViewModel>(transportView);
            transportsView.Add(transportViewModel);
        }
        return transportsView;
    }
}
