/*
 * Sends application queries and commands straight through the fixture's Send, without HTTP, and
 * checks the results against the data ProjectFixture seeds. That data covers projects, labels,
 * customers, addresses, icons, history and a transport. Most replies carry Content, StatusCode and
 * Error, so an unknown id is checked through a NotFound status rather than an exception. The two
 * CSV tests also resolve ICsvService, and one resolves PrilarixDbContext, from a new DI scope: one
 * feeds the service hand-built rows, the other a project loaded with its whole structure.
 */
using System.Net;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Prilarix.Application.Features.Cargoes.Queries.GetPageableHistory;
using Prilarix.Application.Features.CustomerAddresses.Queries.GetCustomerAddressById;
using Prilarix.Application.Features.CustomerAddresses.Queries.GetPageableCustomerAddresses;
using Prilarix.Application.Features.CustomerAddresses.Queries.GetSelectableCustomerAddresses;
using Prilarix.Application.Features.Customers.Queries.GetCustomerById;
using Prilarix.Application.Features.Customers.Queries.GetPageableContactPersons;
using Prilarix.Application.Features.Customers.Queries.GetPageableCustomers;
using Prilarix.Application.Features.Customers.Queries.GetSelectableCustomers;
using Prilarix.Application.Features.Icons.Queries.GetAllIcons;
using Prilarix.Application.Features.Labels.Queries.GetLabelById;
using Prilarix.Application.Features.Labels.Queries.GetLabelPhotos;
using Prilarix.Application.Features.Labels.Queries.GetPageableLabels;
using Prilarix.Application.Features.Labels.Queries.GetStats;
using Prilarix.Application.Features.Packings.Commands.ExportPackingsToCsv;
using Prilarix.Application.Features.Packings.Queries.GetPageablePackings;
using Prilarix.Application.Features.Packings.Queries.GetPageablePartcode;
using Prilarix.Application.Features.Projects.Queries.GetPageableProjects;
using Prilarix.Application.Features.Projects.Queries.GetProjectById;
using Prilarix.Application.Features.Projects.Queries.GetSelectableProjects;
using Prilarix.Application.Features.Sections.Queries.GetSectionById;
using Prilarix.Application.Features.UserProjectPermissions.Queries.GetUserProjectPermissionByProjectId;
using Prilarix.Application.Models.PackingLists;
using Prilarix.Application.Services.CsvService;
using Prilarix.Persistance.Context;

namespace Prilarix.Tests;

public class MediatorTests : IClassFixture<ProjectFixture>
{
    private readonly ProjectFixture _api;

    public MediatorTests(ProjectFixture api)
    {
        _api = api;
    }

    [Fact]
    public async Task Label_by_id_tells_parenthood_and_base_code()
    {
        // B2 is the parent of C1, so it counts as a parent. A parent's BaseCode is its area and
        // section codes, A1/S1.
        var parent = (await _api.Send(new GetLabelByIdQuery { Id = ProjectFixture.B2 })).Content;
        Assert.True(parent.IsParent);
        Assert.Equal("A1/S1", parent.BaseCode);

        // C1 has B2 as ParentLabel, so both its BaseCode and its ParentCode are the parent's code.
        var child = (await _api.Send(new GetLabelByIdQuery { Id = ProjectFixture.C1 })).Content;
        Assert.False(child.IsParent);
        Assert.Equal("B2", child.BaseCode);
        Assert.Equal("B2", child.ParentCode);

        var beam = (await _api.Send(new GetLabelByIdQuery { Id = ProjectFixture.B10 })).Content;
        Assert.Equal("Steel", beam.CodeType.Name);

        // An unknown id comes back as a NotFound reply with an error message, not as a thrown
        // exception.
        var unknown = await _api.Send(new GetLabelByIdQuery { Id = Guid.NewGuid() });
        Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
        Assert.Contains("was not found", unknown.Error);
    }

    [Fact]
    public async Task Label_photos_stats_and_the_pageable_labels_ordered_by_code()
    {
        // B10 has two photos, but one is inactive. The active b10.jpg returns the bytes the
        // fixture wrote, and its "bent" comment sets HasComments.
        var photo = Assert.Single((await _api.Send(new GetLabelPhotosQuery { Id = ProjectFixture.B10 })).Content);
        Assert.Equal(new byte[] { 9, 9 }, photo.FileBytes);
        Assert.True(photo.HasComments);

        var stats = (await _api.Send(new GetStatsQuery { SectionId = ProjectFixture.SectionId })).Content;
        // Deck has five labels, but A4 is inactive, leaving 4. Only B2 both has PhotosNeeded set
        // and lacks a photo: B10 has one, and C1 and A3 don't need photos, which matches the
        // expected 1.
        Assert.Equal(4, stats.Count);
        Assert.Equal(1, stats.CountWithoutPhotos);

        var labels = (await _api.Send(new GetPageableLabelsQuery { SectionId = ProjectFixture.SectionId, OrderBy = "code" })).Content;
        // The expected order fits sorting by code length first and then by text. B10 therefore
        // comes last, not before B2 as plain text order would place it.
        Assert.Equal(new[] { "A3", "B2", "C1", "B10" }, labels.Result.Select(x => x.Code));
        Assert.Equal(4, labels.Total);
        labels = (await _api.Send(new GetPageableLabelsQuery { SectionId = ProjectFixture.SectionId, OrderBy = "code", Desc = true })).Content;
        Assert.Equal(new[] { "B10", "C1", "B2", "A3" }, labels.Result.Select(x => x.Code));
        // "c1" finds C1 whatever the case, and Total counts only the match.
        labels = (await _api.Send(new GetPageableLabelsQuery { SectionId = ProjectFixture.SectionId, OrderBy = "code", SearchTerm = "c1" })).Content;
        Assert.Equal(("C1", 1), (Assert.Single(labels.Result).Code, labels.Total));
        // Only B10 and B2 match "b", and descending order puts the longer B10 first.
        labels = (await _api.Send(new GetPageableLabelsQuery { SectionId = ProjectFixture.SectionId, OrderBy = "code", Desc = true, SearchTerm = "b" })).Content;
        Assert.Equal(new[] { "B10", "B2" }, labels.Result.Select(x => x.Code));
        // The roof section holds D2 and its inactive parent D1; only D2 comes back.
        labels = (await _api.Send(new GetPageableLabelsQuery { SectionId = ProjectFixture.RoofId, OrderBy = "code" })).Content;
        Assert.Equal(("D2", 1), (Assert.Single(labels.Result).Code, labels.Total));
    }

    [Fact]
    public async Task Customers_are_kept_apart_from_contact_persons()
    {
        Assert.Equal("Oslo", (await _api.Send(new GetCustomerByIdQuery { Id = ProjectFixture.AcmeId })).Content.City);
        // Pageable customers hold only Acme and Bolt, without the contact persons stored as the
        // same entity type. Bolt, created a day after Acme, comes first.
        Assert.Equal(new[] { "Bolt", "Acme" }, (await _api.Send(new GetPageableCustomersQuery())).Content.Result.Select(x => x.Name));
        // Only Acme's contact persons come back, newest first: Eva (Day+1) before Jan (Day).
        // Bolt's Zed is left out.
        Assert.Equal(new[] { "Eva", "Jan" }, (await _api.Send(new GetPageableContactPersonsQuery { CustomerId = ProjectFixture.AcmeId })).Content.Result.Select(x => x.Name));
        // "oslo" matches Acme through its city. Without filter words both customers are offered,
        // still without contact persons.
        Assert.Equal(new[] { "Acme" }, (await _api.Send(new GetSelectableCustomersQuery { FilterWords = "oslo" })).Content.Select(x => x.Label));
        Assert.Equal(new[] { "Bolt", "Acme" }, (await _api.Send(new GetSelectableCustomersQuery())).Content.Select(x => x.Label));
    }

    [Fact]
    public async Task Addresses_by_id_pageable_and_selectable_of_a_customer()
    {
        // Acme's two addresses come newest first: Dock Rd (Day+1), then Main St (Day).
        var acmeAddresses = (await _api.Send(new GetPageableCustomerAddressesQuery { CustomerId = ProjectFixture.AcmeId })).Content;
        Assert.Equal(new[] { "Dock Rd", "Main St" }, acmeAddresses.Result.Select(x => x.Street));
        // Without CustomerId all three addresses are counted, Bolt's included.
        Assert.Equal(3, (await _api.Send(new GetPageableCustomerAddressesQuery())).Content.Total);

        // The last row of Acme's list is Main St, looked up again by its id.
        var address = (await _api.Send(new GetCustomerAddressByIdQuery { Id = acmeAddresses.Result.Last().Id })).Content;
        Assert.Equal("Oslo", address.City);

        var selectable = (await _api.Send(new GetSelectableCustomerAddressesQuery { CustomerId = ProjectFixture.AcmeId, FilterWords = "main" })).Content;
        // "main" matches only Main St. The label has the form "Street, PostalCode City, Country".
        Assert.Equal("Main St, 0150 Oslo, Norway", Assert.Single(selectable).Label);
    }

    [Fact]
    public async Task Icons_are_the_active_ones_newest_first_with_the_bytes_of_existing_files()
    {
        var icons = (await _api.Send(new GetAllIconsQuery())).Content.ToList();
        // The inactive "old" icon is dropped. lost (Day+1) comes before arrow (Day).
        Assert.Equal(new[] { "lost", "arrow" }, icons.Select(x => x.Name));
        // lost.png is never written, so a missing file gives empty bytes instead of a failure.
        // arrow.png holds the single byte the fixture wrote.
        Assert.Empty(icons[0].FileBytes);
        Assert.Equal(new byte[] { 7 }, icons[1].FileBytes);
    }

    [Fact]
    public async Task Project_by_id_has_its_customer_and_active_structure_and_sorts_by_code_on_request()
    {
        var project = (await _api.Send(new GetProjectByIdQuery { Id = ProjectFixture.ProjectId })).Content;
        // FullName and City come from the customer Acme, not from the project name Harbour.
        Assert.Equal("Acme", project.FullName);
        Assert.Equal("Oslo", project.City);
        Assert.Equal("Acme", project.Customer.Name);
        // A0 is inactive, so only A1 and A2 remain. Likewise deck's inactive A4 is dropped,
        // leaving 4 labels.
        Assert.Equal(2, project.Areas.Count());
        var deck = Assert.Single(project.Areas.Single(a => a.Code == "A1").Sections);
        Assert.Equal(4, deck.Labels.Count());
        // Pic is 1 for B10, which has one active photo out of two.
        Assert.Equal(1, deck.Labels.Single(x => x.Code == "B10").Pic);

        var byCreated = (await _api.Send(new GetProjectByIdWithPermissionsQuery { Id = ProjectFixture.ProjectId })).Content;
        Assert.True(byCreated.isAccess);
        // By default areas come in creation order: Yard (A2) was created a day before Hall (A1).
        Assert.Equal(new[] { "A2", "A1" }, byCreated.Areas.Select(a => a.Code));
        var byName = (await _api.Send(new GetProjectByIdWithPermissionsQuery { Id = ProjectFixture.ProjectId, SortByName = true })).Content;
        // SortByName puts Hall (A1) before Yard (A2); names and codes give the same order here.
        Assert.Equal(new[] { "A1", "A2" }, byName.Areas.Select(a => a.Code));
        Assert.Equal(HttpStatusCode.NotFound, (await _api.Send(new GetProjectByIdWithPermissionsQuery { Id = Guid.NewGuid() })).StatusCode);
    }

    [Fact]
    public async Task Pageable_projects_leave_templates_out_and_selectable_ones_name_templates_by_template_name()
    {
        // The template project is left out of the pageable list.
        Assert.Equal(new[] { "Harbour" }, (await _api.Send(new GetPageableProjectsQuery())).Content.Result.Select(x => x.Name));
        // Each selectable label is a name followed by the interpolated creation date. The template
        // shows its TemplateName "Tpl" rather than its Name. The labels are sorted before the
        // check, so their served order is not tested.
        var labels = (await _api.Send(new GetSelectableProjectsQuery())).Content.Select(x => x.Label).ToList();
        Assert.Equal(new[] { $"Harbour {ProjectFixture.Day}", $"Tpl {ProjectFixture.Day}" }, labels.OrderBy(x => x));
    }

    [Fact]
    public async Task Section_by_id_has_its_complex_name_code_and_project_settings()
    {
        var section = (await _api.Send(new GetSectionByIdQuery { Id = ProjectFixture.SectionId })).Content;
        // ComplexName joins project, area and section names with "-", and ComplexCode joins their
        // codes with "/". AreaColor comes from Hall, UseSpecialLabels from the project, and
        // HasAttachments from deck.pdf.
        Assert.Equal("Harbour-Hall-Deck", section.ComplexName);
        Assert.Equal("P1/A1/S1", section.ComplexCode);
        Assert.Equal("red", section.AreaColor);
        Assert.True(section.UseSpecialLabels);
        Assert.True(section.HasAttachments);
        // 5 counts every deck label including the inactive A4, unlike the 4 in the project view.
        Assert.Equal(5, section.Labels.Count());
    }

    [Fact]
    public async Task User_project_permission_request_reaches_its_handler()
    {
        var permissions = (await _api.Send(new GetUserProjectPermissionByProjectIdQuery { ProjectId = ProjectFixture.ProjectId })).Content;
        Assert.Equal("tmp", Assert.Single(permissions.FullProjectPermissions).Name);
    }

    [Fact]
    public async Task History_follows_the_first_id_given_newest_first_with_its_histories()
    {
        // With both ids given, the project's groups are returned: the project change (Day) and the
        // label group tied to the project (Day+1), newest first. The Day+2 group has no ProjectId
        // and is not included.
        var projectHistory = (await _api.Send(new GetPageableHistoryQuery { ProjectId = ProjectFixture.ProjectId, LabelId = ProjectFixture.LabelHistoryId })).Content.Result.ToList();
        Assert.Equal(new[] { ProjectFixture.Day.AddDays(1), ProjectFixture.Day }, projectHistory.Select(x => x.Created));
        // The older group holds the single Name change from Port to Harbour.
        Assert.Equal("Harbour", Assert.Single(projectHistory[1].Histories).NewValue);

        var labelHistory = (await _api.Send(new GetPageableHistoryQuery { LabelId = ProjectFixture.LabelHistoryId })).Content.Result;
        // LabelId alone returns the two groups for that label, newest first.
        Assert.Equal(new[] { ProjectFixture.Day.AddDays(2), ProjectFixture.Day.AddDays(1) }, labelHistory.Select(x => x.Created));
    }

    [Fact]
    public async Task Packings_partcodes_and_their_csv_for_a_transport()
    {
        var packings = (await _api.Send(new GetPageablePackingsQuery { TransportId = ProjectFixture.TransportId })).Content.Result.ToList();
        // C1 has no description of its own; its expected item "Frame" is the description of its
        // parent B2.
        Assert.Equal(new[] { "Beam", "Frame" }, packings.Select(x => x.Item));
        Assert.All(packings, x => Assert.Equal(1, x.Qty));
        // Red is Hall's colour, reached through each label's section. The weights are the
        // packings' own.
        Assert.Equal(new[] { "red", "red" }, packings.Select(x => x.AreaColor));
        Assert.Equal(new float?[] { 100, 50 }, packings.Select(x => x.Weight));

        // In descending code order C1 comes before B10. Its area, section and project are reached
        // through the label.
        var partcode = (await _api.Send(new GetPageablePartcodeQuery { TransportId = ProjectFixture.TransportId, OrderBy = "code", Desc = true })).Content.Result.First();
        Assert.Equal(("C1", "A1", "S1", "Harbour"), (partcode.Label.Code, partcode.AreaCode, partcode.SectionCode, partcode.ProjectName));

        // The UTF-8 BOM is trimmed before splitting, and empty lines are dropped. That leaves one
        // header line and one line per packing.
        var csv = Encoding.UTF8.GetString(await _api.Send(new ExportPackingsToCsvCommand { CargoTransportId = ProjectFixture.TransportId })).TrimStart('\uFEFF').Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(3, csv.Length);
        Assert.StartsWith("Label Part Code;Description;Area Color;Project Name;", csv[0]);
        Assert.StartsWith("B10;Beam;red;Harbour;A1;S1;;TR-9;100;first;", csv[1]);
        // In the CSV, C1's description column is empty, unlike its "Frame" item in the packings
        // query.
        Assert.StartsWith("C1;;red;Harbour;A1;S1;;TR-9;50;second;", csv[2]);

        using var scope = _api.Services.CreateScope();
        var csvService = scope.ServiceProvider.GetRequiredService<ICsvService>();
        // A hand-built row whose Info holds a line break.
        var rows = new[] { new PackingCsvViewModel { Partcode = "B10", Info = "two\nlines" } };
        // The break is written as a space so the row stays on one line. The next assert shows the
        // source object keeps its original text.
        Assert.StartsWith("B10;;;;;;;;;two lines;", Encoding.UTF8.GetString(csvService.ToCsv(rows)).TrimStart('\uFEFF'));
        Assert.Equal("two\nlines", rows[0].Info);
        // ToCsv also accepts anonymous objects and writes their properties, here Partcode then
        // Info.
        Assert.Contains("B10;one", Encoding.UTF8.GetString(csvService.ToCsv(new[] { new { Partcode = "B10", Info = "one" } })));
    }

    [Fact]
    public void Project_structure_csv_lists_the_customer_and_each_area_with_sections_and_labels()
    {
        using var scope = _api.Services.CreateScope();
        // The Include chain loads the customer, areas, sections and labels that
        // ProjectStructureToCsv reads.
        var project = scope.ServiceProvider.GetRequiredService<PrilarixDbContext>().Projects
            .Include(p => p.Customer).Include(p => p.Areas).ThenInclude(a => a.Sections).ThenInclude(s => s.Labels)
            .Single(p => p.Id == ProjectFixture.ProjectId);
        // Lines split on "\n" are stripped of any trailing "\r", so the asserts work with either
        // line ending. Empty lines are kept, so indexes follow the written rows.
        var lines = Encoding.UTF8.GetString(scope.ServiceProvider.GetRequiredService<ICsvService>().ProjectStructureToCsv(project)).TrimStart('\uFEFF').Split('\n').Select(x => x.TrimEnd('\r')).ToList();

        Assert.Equal("Project;Harbour;", lines[0]);
        Assert.StartsWith("Customer;Acme;Norway;Oslo;", lines[2]);
        Assert.Contains("Area;A1 - Hall;", lines);
        Assert.Contains(";Section;S1 - Deck;", lines);
        // Label rows sit two columns in, under their section; B2's row has 0 in the print column
        // and an empty size.
        Assert.Contains(";;B2;T2;Frame;0;;", lines);
        // The label header row must follow the section row directly.
        Assert.Equal(lines.IndexOf(";Section;S1 - Deck;") + 1, lines.IndexOf(";;Code;Tag;Description;Print;Size"));
    }
}
