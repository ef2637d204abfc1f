/*
 * Exercises the code and comment endpoints over HTTP against the rows CodesFixture seeds. It
 * covers lookup by id, paging, search words, ordering, the capped selectable list and the active
 * comments on a photo or an attachment. CodesFixture extends ApiFactory and IClassFixture shares
 * one instance across every test in the class, so all tests read the same rows. Every request here
 * is a GET, which keeps counts such as the total of 54 the same whatever order the tests run in.
 */
using System.Net;
using System.Text.Json;
using Prilarix.Domain.Entities;

namespace Prilarix.Tests;

public class CodesFixture : ApiFactory
{
    /// <summary>
    /// Static readonly ids get one value each for the whole run, so the seed in the constructor and
    /// the URLs built in the tests refer to the same rows.
    /// </summary>
    public static readonly Guid AlphaId = Guid.NewGuid(), InactiveId = Guid.NewGuid(), PhotoId = Guid.NewGuid(), AttachmentId = Guid.NewGuid();

    public CodesFixture()
    {
        // Base for Created. Alpha is oldest, then Beta, Gamma, Delta and Old box a day apart, and
        // the 50 Zeta codes a month later are newer than all of them, which fixes every
        // newest-first order below.
        var day = new DateTime(2024, 1, 1);
        // Alpha, Beta and Gamma are the only active codes with "box" in some field, Gamma only
        // through its description "box of steel". Delta has no abbreviation or description, and
        // Old box is inactive, so default listings leave it out.
        Seed(
            new CodeEntity { Id = AlphaId, Name = "Alpha box", WordAbbreviation = "ALB", Description = "steel", Created = day, CreatedBy = "ann" },
            new CodeEntity { Name = "Beta box", WordAbbreviation = "BEB", Description = "wood", Created = day.AddDays(1) },
            new CodeEntity { Name = "Gamma crate", WordAbbreviation = "GAC", Description = "box of steel", Created = day.AddDays(2) },
            new CodeEntity { Name = "Delta pallet", Created = day.AddDays(3) },
            new CodeEntity { Id = InactiveId, Name = "Old box", Created = day.AddDays(4), IsActive = false },
            new PhotoEntity { Id = PhotoId, FileName = "p.jpg" },
            new AttachmentEntity { Id = AttachmentId, FileName = "a.pdf" },
            new CommentEntity { PhotoId = PhotoId, PosXPercent = 10, PosYPercent = 20, Comment = "scratch" },
            new CommentEntity { PhotoId = PhotoId, Comment = "removed", IsActive = false },
            new CommentEntity { AttachmentId = AttachmentId, PosXPercent = 1, PosYPercent = 2, Comment = "signed" });
        // Fifty filler codes raise the active total to 54 and push the selectable list past its
        // cap of fifty. The two-digit number keeps text order equal to number order. Each element
        // is cast to object so the result is an object array like the first call's mixed
        // arguments.
        Seed(Enumerable.Range(0, 50).Select(i => (object)new CodeEntity { Name = $"Zeta {i:00}", Created = day.AddMonths(1) }).ToArray());
    }
}

public class CodesAndCommentsTests : IClassFixture<CodesFixture>
{
    private readonly CodesFixture _api;

    public CodesAndCommentsTests(CodesFixture api)
    {
        _api = api;
    }

    /// <summary>
    /// Fetches a pageable listing with the given raw query string and returns only the names from
    /// content.result, in the order they were served.
    /// </summary>
    private async Task<List<string>> Names(string query)
    {
        var (_, body) = await _api.Get("/api/Codes/pageable?" + query);
        return body.GetProperty("content").GetProperty("result").EnumerateArray().Select(x => x.GetProperty("name").GetString()).ToList();
    }

    [Fact]
    public async Task Code_by_id_is_found_and_unknown_or_inactive_ids_answer_404()
    {
        var (status, body) = await _api.Get($"/api/Codes/{CodesFixture.AlphaId}");
        Assert.Equal(HttpStatusCode.OK, status);
        var code = body.GetProperty("content");
        Assert.Equal("Alpha box", code.GetProperty("name").GetString());
        Assert.Equal("ALB", code.GetProperty("wordAbbreviation").GetString());
        Assert.Equal("steel", code.GetProperty("description").GetString());
        Assert.Equal("ann", code.GetProperty("createdBy").GetString());

        // A random Guid matches no row and InactiveId matches a row with IsActive false. Both must
        // answer the same 404 with a "was not found" error, so an inactive code is treated as
        // absent.
        foreach (var id in new[] { Guid.NewGuid(), CodesFixture.InactiveId })
        {
            (status, body) = await _api.Get($"/api/Codes/{id}");
            Assert.Equal(HttpStatusCode.NotFound, status);
            Assert.Contains("was not found", body.GetProperty("error").GetString());
        }
    }

    [Fact]
    public async Task Pageable_codes_give_the_first_page_of_active_codes_newest_first_with_total()
    {
        var (status, body) = await _api.Get("/api/Codes/pageable");
        Assert.Equal(HttpStatusCode.OK, status);
        // 54 is the four active named codes plus the 50 Zeta codes, with Old box excluded. No
        // PageSize is sent and exactly 10 rows come back.
        Assert.Equal(54, body.GetProperty("content").GetProperty("total").GetInt32());
        Assert.Equal(10, body.GetProperty("content").GetProperty("result").GetArrayLength());

        // With 54 rows newest first, page 2 of size 50 holds rows 51 to 54, which are the four
        // oldest named codes.
        Assert.Equal(new[] { "Delta pallet", "Gamma crate", "Beta box", "Alpha box" }, await Names("PageSize=50&PageNumber=2"));
    }

    [Fact]
    public async Task Search_words_narrow_the_list_each_over_name_abbreviation_and_description()
    {
        // "box" matches Alpha and Beta by name and Gamma by description, while the inactive Old
        // box stays out; the order is newest first.
        Assert.Equal(new[] { "Gamma crate", "Beta box", "Alpha box" }, await Names("SearchTerm=box"));
        // Every word must match in some field. Alpha has "box" in its name and "steel" as its
        // description, and Gamma has both words in its description. Beta's "wood" fails "steel".
        Assert.Equal(new[] { "Gamma crate", "Alpha box" }, await Names("SearchTerm=box%20steel"));
        // "beb" matches only Beta's abbreviation BEB, so matching ignores case.
        Assert.Equal(new[] { "Beta box" }, await Names("SearchTerm=beb"));
        // One word that matches nothing empties the result, even though "box" alone matches three
        // codes.
        Assert.Empty(await Names("SearchTerm=box%20nothing"));
        // IsActive=false switches the filter to inactive codes only.
        Assert.Equal(new[] { "Old box" }, await Names("IsActive=false"));
    }

    [Fact]
    public async Task Paging_keeps_the_total_and_ordering_goes_both_ways()
    {
        // By name the order is Alpha, Beta, Gamma. With two rows per page, page 2 holds Gamma
        // alone, while total still counts all 3 filtered rows rather than the page.
        var (_, body) = await _api.Get("/api/Codes/pageable?SearchTerm=box&OrderBy=name&PageSize=2&PageNumber=2");
        Assert.Equal(3, body.GetProperty("content").GetProperty("total").GetInt32());
        Assert.Equal("Gamma crate", body.GetProperty("content").GetProperty("result")[0].GetProperty("name").GetString());

        // A capitalised "Name" sorts the same as "name".
        Assert.Equal(new[] { "Alpha box", "Beta box", "Gamma crate" }, await Names("SearchTerm=box&OrderBy=Name"));
        Assert.Equal(new[] { "Gamma crate", "Beta box", "Alpha box" }, await Names("SearchTerm=box&OrderBy=name&Desc=true"));
        // The expected order is the three descriptions in descending text order: wood, steel, box
        // of steel.
        Assert.Equal(new[] { "Beta box", "Alpha box", "Gamma crate" }, await Names("SearchTerm=box&OrderBy=sample&Desc=true"));
    }

    [Fact]
    public async Task Selectable_codes_are_at_most_fifty_active_ones_by_name_narrowed_by_filter_words()
    {
        var (_, body) = await _api.Get("/api/Codes/selectable");
        var labels = body.GetProperty("content").EnumerateArray().Select(x => x.GetProperty("label").GetString()).ToList();
        // All 54 active codes would qualify, but at most 50 come back. Sorted by name, the four
        // named codes come before the Zetas, so the last five Zetas drop out.
        Assert.Equal(50, labels.Count);
        Assert.Equal(new[] { "Alpha box", "Beta box", "Delta pallet", "Gamma crate", "Zeta 00" }, labels.Take(5));

        (_, body) = await _api.Get("/api/Codes/selectable?FilterWords=box%20wood");
        var only = Assert.Single(body.GetProperty("content").EnumerateArray());
        Assert.Equal("Beta box", only.GetProperty("label").GetString());
        Assert.NotEqual(Guid.Empty, only.GetProperty("id").GetGuid());
    }

    [Fact]
    public async Task Comments_are_the_active_ones_on_a_photo_or_an_attachment()
    {
        var (_, body) = await _api.Get($"/api/Comments/{CodesFixture.PhotoId}");
        // The photo has two comments, and the inactive "removed" one is left out.
        var comment = Assert.Single(body.GetProperty("content").EnumerateArray());
        Assert.Equal("scratch", comment.GetProperty("comment").GetString());
        Assert.Equal(10, comment.GetProperty("posXPercent").GetSingle());
        Assert.Equal(20, comment.GetProperty("posYPercent").GetSingle());

        (_, body) = await _api.Get($"/api/Comments/attachments/{CodesFixture.AttachmentId}");
        Assert.Equal("signed", Assert.Single(body.GetProperty("content").EnumerateArray()).GetProperty("comment").GetString());
    }
}
