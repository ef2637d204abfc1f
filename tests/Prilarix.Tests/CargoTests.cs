/*
 * Calls the cargo and cargo transport endpoints with a signed-in client and checks the JSON
 * against the rows CargoFixture seeds. The expected values are traced from that data: inactive
 * rows, rows of the other cargo, and photos without files drop out of each result.
 */
using System.Net;
using System.Text;
using System.Text.Json;
using Prilarix.Domain.Enums;

namespace Prilarix.Tests;

public class CargoTests : IClassFixture<CargoFixture>
{
    private readonly CargoFixture _api;

    public CargoTests(CargoFixture api)
    {
        _api = api;
    }

    /// <summary>
    /// PageSize 50 keeps every seeded transport on one page, so the list reflects only filtering
    /// and order. The helper returns the transport names in response order.
    /// </summary>
    private async Task<List<string>> Transports(string query)
    {
        var (_, body) = await _api.Get("/api/CargoTransports/pageable?PageSize=50&" + query);
        return body.GetProperty("content").GetProperty("result").EnumerateArray().Select(x => x.GetProperty("transport").GetString()).ToList();
    }

    [Fact]
    public async Task Cargo_by_id_counts_its_active_transports_per_status_and_sums_their_weights()
    {
        var (_, body) = await _api.Get($"/api/Cargoes/{CargoFixture.SteelCargoId}");
        var cargo = body.GetProperty("content");
        Assert.Equal("Acme", cargo.GetProperty("partner").GetProperty("name").GetString());
        Assert.Equal("Harbour", cargo.GetProperty("projectName").GetString());
        // Four of the five steel transports are active, and the inactive one counts toward neither
        // the status counts nor the totals.
        Assert.Equal(4, cargo.GetProperty("transportsCount").GetInt32());
        foreach (var status in new[] { "waiting", "loadingInProgress", "loadedAndWaiting", "loadedAndShipped", "todayArrived" })
            Assert.Equal("1", cargo.GetProperty(status).GetString());
        // Expected totals over the active steel transports are tare 1000 + 2000 + 10 + 0 = 3010
        // and net 5000 + 1000 + 1 + 0 = 6001. The weight is the gross sum 6000 + 3000 = 9000.
        Assert.Equal("3010", cargo.GetProperty("totalTare").GetString());
        Assert.Equal("6001", cargo.GetProperty("totalNet").GetString());
        Assert.Equal("9000", cargo.GetProperty("weight").GetString());

        (_, body) = await _api.Get($"/api/Cargoes/{Guid.NewGuid()}");
        // An unknown Id still returns a JSON body, with statusCode 404 and the not-found message
        // inside it.
        Assert.Equal(404, body.GetProperty("statusCode").GetInt32());
        Assert.Contains("was not found", body.GetProperty("error").GetString());
    }

    [Fact]
    public async Task Pageable_cargoes_are_narrowed_by_customer_project_and_search_term()
    {
        async Task<List<string>> Descriptions(string query)
        {
            var (_, body) = await _api.Get("/api/Cargoes/pageable?" + query);
            // All cargoes fit the default page of 10, so total equals the number of rows returned.
            Assert.Equal(body.GetProperty("content").GetProperty("result").GetArrayLength(), body.GetProperty("content").GetProperty("total").GetInt32());
            return body.GetProperty("content").GetProperty("result").EnumerateArray().Select(x => x.GetProperty("description").GetString()).ToList();
        }

        // With no OrderBy, the wood cargo, created a day later, comes first, and
        // OrderBy=description sorts by description. The "bolt" search is expected to hit the wood
        // cargo's customer name and not the label of that word under the steel cargo.
        Assert.Equal(new[] { "Wood cargo", "Steel cargo" }, await Descriptions(""));
        Assert.Equal(new[] { "Steel cargo", "Wood cargo" }, await Descriptions("OrderBy=description"));
        Assert.Equal(new[] { "Steel cargo" }, await Descriptions($"CustomerId={CargoFixture.CustomerId}"));
        Assert.Equal(new[] { "Steel cargo" }, await Descriptions($"ProjectId={CargoFixture.ProjectId}"));
        Assert.Equal(new[] { "Wood cargo" }, await Descriptions("SearchTerm=bolt"));
    }

    [Fact]
    public async Task Selectable_cargoes_give_description_and_created_with_the_project()
    {
        var (_, body) = await _api.Get("/api/Cargoes/selectable?FilterWords=steel");
        var cargo = Assert.Single(body.GetProperty("content").EnumerateArray());
        // The label is the description followed by the Created timestamp as text, and the project
        // Id rides along with it.
        Assert.Equal($"Steel cargo {CargoFixture.Created}", cargo.GetProperty("label").GetString());
        Assert.Equal(CargoFixture.ProjectId, cargo.GetProperty("projectId").GetGuid());
    }

    [Fact]
    public async Task Transport_by_id_has_its_computed_fields_and_the_weight_of_its_active_packings()
    {
        var (_, body) = await _api.Get($"/api/CargoTransports/{CargoFixture.T1}");
        var transport = body.GetProperty("content");
        Assert.Equal("TR-1", transport.GetProperty("transport").GetString());
        Assert.Equal(CargoFixture.ProjectId, transport.GetProperty("cargoProjectId").GetGuid());
        // photosCount is 2 of T1's three photos because one photo is inactive. totalWeight is 100
        // + 250 = 350 from the active packings, leaving out the inactive 999. "Container" is
        // expected for T1's twenty-foot container type.
        Assert.Equal(6000, transport.GetProperty("grossWeight").GetSingle());
        Assert.False(transport.GetProperty("loadComplete").GetBoolean());
        Assert.Equal("Container", transport.GetProperty("transportType").GetString());
        Assert.Equal(2, transport.GetProperty("photosCount").GetInt32());
        Assert.Equal(350, transport.GetProperty("totalWeight").GetSingle());

        (_, body) = await _api.Get($"/api/CargoTransports/{Guid.NewGuid()}");
        Assert.Equal(404, body.GetProperty("statusCode").GetInt32());
    }

    [Fact]
    public async Task Preview_list_gives_the_active_transports_of_a_cargo_by_status()
    {
        var (_, body) = await _api.Get($"/api/CargoTransports/previewList?CargoId={CargoFixture.SteelCargoId}");
        // Only the four active steel transports appear, in Created order.
        Assert.Equal(new[] { "TR-1", "TR-2", "TR-3", "TR-4" }, body.GetProperty("content").EnumerateArray().Select(x => x.GetProperty("transport").GetString()));
    }

    [Fact]
    public async Task Pageable_transports_are_narrowed_by_every_filter_searched_ordered_and_paged()
    {
        // The wood cargo's Id keeps only TR-6. The arrival date filter keeps TR-2 even though it
        // arrived in the afternoon, and "%3000%" does not match 6000. Two AddedBy values keep the
        // rows of either creator. Trailer keeps the semitrailer, Container keeps the two container
        // types, and TR-4 and TR-6, which set no CargoType, are expected in neither list.
        Assert.Equal(new[] { "TR-1", "TR-2", "TR-3", "TR-4", "TR-6" }, await Transports(""));
        Assert.Equal(new[] { "TR-6" }, await Transports($"CargoId={CargoFixture.WoodCargoId}"));
        Assert.Equal(new[] { "TR-1", "TR-2", "TR-3", "TR-4" }, await Transports($"ProjectId={CargoFixture.ProjectId}"));
        Assert.Equal(new[] { "TR-2" }, await Transports("ArrivalDate=2024-05-01"));
        Assert.Equal(new[] { "TR-2" }, await Transports("GrossWeight=3000"));
        Assert.Equal(new[] { "TR-3" }, await Transports($"Status={(int)TransportStatus.LoadedAndWaiting}"));
        Assert.Equal(new[] { "TR-1", "TR-2", "TR-6" }, await Transports("AddedBy=ann&AddedBy=bob"));
        Assert.Equal(new[] { "TR-2" }, await Transports("TransportType=Trailer"));
        Assert.Equal(new[] { "TR-1", "TR-3" }, await Transports("TransportType=Container"));
        // "seal" hits only TR-1's SealNr while "tr" hits every Transport, and the test expects
        // just TR-1, so every word must match. The lower-case destination search finds TR-2's
        // ShippingTo whatever its case, since SQLite LIKE ignores ASCII case.
        Assert.Equal(new[] { "TR-1" }, await Transports("SearchTerm=seal%20tr"));
        Assert.Equal(new[] { "TR-2" }, await Transports("SearchTerm=riga"));
        // The expected descending status order puts LoadedAndShipped (TR-4) first and Waiting
        // (TR-1) last.
        Assert.Equal(new[] { "TR-4", "TR-3", "TR-2", "TR-1" }, await Transports($"ProjectId={CargoFixture.ProjectId}&OrderBy=status&Desc=true"));

        // Page 3 of size 2 skips 4 of the 5 active transports and leaves TR-6 alone, while total
        // still counts all 5.
        var (_, body) = await _api.Get("/api/CargoTransports/pageable?PageSize=2&PageNumber=3");
        Assert.Equal(5, body.GetProperty("content").GetProperty("total").GetInt32());
        Assert.Equal("TR-6", Assert.Single(body.GetProperty("content").GetProperty("result").EnumerateArray()).GetProperty("transport").GetString());
    }

    [Fact]
    public async Task Transport_photos_are_the_active_ones_whose_file_exists()
    {
        var (status, body) = await _api.Get($"/api/CargoTransports/Photos/{CargoFixture.T1}");
        Assert.Equal(HttpStatusCode.OK, status);
        // t1-missing.jpg has no file and t1-old.jpg is inactive, so only t1-a.jpg remains. Its
        // bytes {1, 2, 8} and its comment come from the fixture.
        var photo = Assert.Single(body.GetProperty("content").EnumerateArray());
        Assert.Equal("t1-a.jpg", photo.GetProperty("name").GetString());
        Assert.Equal(new byte[] { 1, 2, 8 }, photo.GetProperty("fileBytes").GetBytesFromBase64());
        Assert.True(photo.GetProperty("hasComments").GetBoolean());

        (status, _) = await _api.Get($"/api/CargoTransports/Photos/{Guid.NewGuid()}");
        Assert.Equal(HttpStatusCode.NotFound, status);
    }

    [Fact]
    public async Task Pageable_transport_photos_give_one_page_in_rows_with_bytes_and_total()
    {
        // The result is rows of photos. With three photos and PageSize 2, the single row holds the
        // two newest by Created, t2-c then t2-b, while total is 3.
        var (_, body) = await _api.Get($"/api/CargoTransports/Photos/pageable?TransportId={CargoFixture.T2}&PageSize=2");
        Assert.Equal(3, body.GetProperty("content").GetProperty("total").GetInt32());
        var row = Assert.Single(body.GetProperty("content").GetProperty("result").EnumerateArray());
        Assert.Equal(new[] { "t2-c.jpg", "t2-b.jpg" }, row.EnumerateArray().Select(x => x.GetProperty("name").GetString()));
        Assert.Equal(new byte[] { 1, 2, 8 }, row[0].GetProperty("fileBytes").GetBytesFromBase64());
    }

    [Fact]
    public async Task Csv_export_writes_a_header_and_a_row_per_matching_active_transport()
    {
        var response = await _api.CreateSignedInClient().GetAsync($"/api/CargoTransports/export-to-csv?CargoId={CargoFixture.SteelCargoId}&SearchTerm=tr");
        // The byte order mark is trimmed and empty lines are dropped before the lines are counted.
        var lines = Encoding.UTF8.GetString(await response.Content.ReadAsByteArrayAsync()).TrimStart('\uFEFF').Split('\n', StringSplitOptions.RemoveEmptyEntries);

        // The output is one header and four rows. "tr" matches every transport name, while the
        // inactive steel transport and the wood cargo's transport are excluded.
        Assert.Equal(5, lines.Length);
        Assert.StartsWith("Id;Created;CreatedBy;CargoProjectId;CargoId;Transport;Status;", lines[0]);
        Assert.StartsWith($"{CargoFixture.T1};", lines[1]);
        Assert.Contains($";{CargoFixture.ProjectId};{CargoFixture.SteelCargoId};TR-1;Waiting;SH-1;Oslo;", lines[1]);
        Assert.Equal(new[] { "TR-2", "TR-3", "TR-4" }, lines.Skip(2).Select(line => line.Split(';')[5]));
        // The Shipper column is found by its index in the header rather than by a fixed position.
        Assert.Equal("Shipco", lines[1].Split(';')[Array.IndexOf(lines[0].Split(';'), "Shipper")]);
    }
}
