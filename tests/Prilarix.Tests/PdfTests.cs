/*
 * Renders the transport list, packing list, partcode list and label PDFs against CargoFixture's
 * data. Each is checked through the text and page data that the Poppler tools pdftotext and
 * pdfinfo return via ApiFactory.Poppler. The transport list goes through the HTTP endpoint with a
 * signed-in client, and the packing and partcode lists through ExportPackingsToPdfCommand. Label
 * PDFs come from IPdfService resolved in a DI scope.
 */
using Microsoft.Extensions.DependencyInjection;
using Prilarix.Application.Features.Packings.Commands.ExportPackingsToPdf;
using Prilarix.Application.Services.PdfService;

namespace Prilarix.Tests;

public class PdfTests : IClassFixture<CargoFixture>
{
    private readonly CargoFixture _api;

    public PdfTests(CargoFixture api)
    {
        _api = api;
    }

    [Fact]
    public async Task Transport_list_pdf_has_its_title_columns_and_a_row_per_matching_transport()
    {
        // SearchTerm=tr narrows the steel cargo's transports, and TR-6 must be absent from the
        // result.
        var response = await _api.CreateSignedInClient().GetAsync($"/api/CargoTransports/export-to-pdf?CargoId={CargoFixture.SteelCargoId}&SearchTerm=tr");
        var text = ApiFactory.Poppler("pdftotext", await response.Content.ReadAsByteArrayAsync());

        Assert.Contains("Transport List", text);
        // The expected date line is built from the clock when the test runs.
        Assert.Contains($"Date: {DateTime.Now:dd.MM.yyyy} r.", text);
        foreach (var column in new[] { "Transport", "ShippingDate", "Shipment", "Arrived", "Cargo Type", "Gross Weight", "Net", "Seal Nr", "Status", "Shipping To", "Added By" })
            Assert.Contains(column, text);
        foreach (var value in new[] { "TR-1", "TR-2", "TR-3", "TR-4", "SH-1", "SEAL-1", "Oslo", "Riga", "TwentyFtStandardDryContainer", "LoadedAndShipped", "6000", "bob" })
            Assert.Contains(value, text);
        Assert.DoesNotContain("TR-6", text);
    }

    [Fact]
    public async Task Packing_list_pdf_has_the_transport_header_packings_and_weights()
    {
        // Packing = true selects the packing list; the next test sends false to get the partcode
        // list.
        var text = ApiFactory.Poppler("pdftotext", await _api.Send(new ExportPackingsToPdfCommand { CargoTransportId = CargoFixture.T1, Packing = true }));

        Assert.Contains("Packing List", text);
        foreach (var value in new[] { "TR-1", "02-06-2024", "01-06-2024", "Oslo", "CONT-1", "SH-1", "SEAL-1", "L: 5898 W: 2352 H: 2393", "Twenty Ft Standard Dry Container",
                     "Poland", "Gdansk", "Bergen", "Shipco", "TRK-1", "TRL-1", "Steel beam", "Bolt box", "crate one", "crate two", "Tare Weight", "1000", "5000", "6000" })
            Assert.Contains(value, text);
        Assert.DoesNotContain("999", text);
    }

    [Fact]
    public async Task Partcode_list_pdf_has_the_partcode_table()
    {
        // Packing = false gives the partcode table, and its SEAL-1 shows the transport's seal is
        // printed here as well.
        var text = ApiFactory.Poppler("pdftotext", await _api.Send(new ExportPackingsToPdfCommand { CargoTransportId = CargoFixture.T1, Packing = false }));

        Assert.Contains("Partcode List", text);
        foreach (var value in new[] { "Code Ref.", "Description of goods", "B10", "TG-1", "Steel beam", "B11", "TG-2", "Bolt box", "SEAL-1" })
            Assert.Contains(value, text);
    }

    [Fact]
    public void Label_pdfs_are_a4_or_the_given_size_in_millimetres()
    {
        // The label styles are written to a css file in the fixture folder and passed to the
        // service by path.
        var styles = Path.Combine(_api.Folder, "label.css");
        File.WriteAllText(styles, "p { font-size: 20px; }");
        using var scope = _api.Services.CreateScope();
        var pdfService = scope.ServiceProvider.GetRequiredService<IPdfService>();

        // Without a size the page is A4, which pdfinfo reports in parentheses.
        var a4 = pdfService.GetLabelPdfBytesArray("<p>Label B10</p>", styles);
        Assert.Contains("Label B10", ApiFactory.Poppler("pdftotext", a4));
        Assert.Contains("(A4)", ApiFactory.Poppler("pdfinfo", a4));

        var inLine = pdfService.GetLabelinLinePdfBytesArray("<p>Label B11</p>", styles, height: 50, width: 100);
        Assert.Contains("Label B11", ApiFactory.Poppler("pdftotext", inLine));
        // Width 100 mm and height 50 mm at 72/25.4 points per mm give about 283 x 142 points,
        // width first.
        Assert.Matches(@"Page size:\s+283 x 142 pts", ApiFactory.Poppler("pdfinfo", inLine));
    }
}
