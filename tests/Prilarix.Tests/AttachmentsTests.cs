/*
 * Checks the attachment list and download endpoints against one area with one section. The seeded
 * attachments differ in being active, having a file on disk, and having a comment.
 */
using System.Net;
using Prilarix.Domain.Entities;

namespace Prilarix.Tests;

public class AttachmentsFixture : ApiFactory
{
    /// <summary>
    /// These Ids are static so the test class can build URLs from them. MissingId belongs to an
    /// active attachment for which no file is written.
    /// </summary>
    public static readonly Guid AreaId = Guid.NewGuid(), SectionId = Guid.NewGuid(), PlanId = Guid.NewGuid(), MissingId = Guid.NewGuid();

    public AttachmentsFixture()
    {
        var area = new AreaEntity { Id = AreaId, Code = "A1", Name = "Hall", Project = new ProjectEntity { Name = "Harbour" } };
        // plan.pdf carries the only comment. old.pdf is inactive though its file exists, and
        // missing.pdf is active with no file, so each of these two drops out of the results for a
        // single reason.
        Seed(
            new SectionEntity { Id = SectionId, Area = area, Code = "S1", Name = "Deck" },
            new AttachmentEntity { Id = PlanId, AreaId = AreaId, FileName = "plan.pdf" },
            new AttachmentEntity { AreaId = AreaId, FileName = "photo.png" },
            new AttachmentEntity { AreaId = AreaId, FileName = "old.pdf", IsActive = false },
            new AttachmentEntity { Id = MissingId, AreaId = AreaId, FileName = "missing.pdf" },
            new AttachmentEntity { SectionId = SectionId, FileName = "deck.pdf" },
            new CommentEntity { AttachmentId = PlanId, Comment = "check" });
        // Each file's content is its own name as text, which the download test compares byte for
        // byte.
        foreach (var file in new[] { "plan.pdf", "photo.png", "old.pdf", "deck.pdf" })
            File.WriteAllText(Path.Combine(AttachmentsPath, file), file);
    }
}

public class AttachmentsTests : IClassFixture<AttachmentsFixture>
{
    private readonly AttachmentsFixture _api;

    public AttachmentsTests(AttachmentsFixture api)
    {
        _api = api;
    }

    [Fact]
    public async Task List_gives_the_active_attachments_of_the_area_or_section_whose_file_exists()
    {
        var (status, body) = await _api.Get($"/api/Attachments/list?AreaId={AttachmentsFixture.AreaId}");
        Assert.Equal(HttpStatusCode.OK, status);
        // Results are keyed by name so the assertion ignores order. The inactive and fileless
        // attachments must be absent, and only plan.pdf reports comments.
        var attachments = body.GetProperty("content").EnumerateArray().ToDictionary(x => x.GetProperty("name").GetString(), x => x.GetProperty("hasComments").GetBoolean());
        Assert.Equal(new Dictionary<string, bool> { ["plan.pdf"] = true, ["photo.png"] = false }, attachments);

        (_, body) = await _api.Get($"/api/Attachments/list?SectionId={AttachmentsFixture.SectionId}");
        Assert.Equal("deck.pdf", Assert.Single(body.GetProperty("content").EnumerateArray()).GetProperty("name").GetString());
    }

    [Fact]
    public async Task Download_gives_the_file_bytes_and_404_for_an_unknown_attachment_or_missing_file()
    {
        var (status, body) = await _api.Get($"/api/Attachments/download?Id={AttachmentsFixture.PlanId}");
        Assert.Equal(HttpStatusCode.OK, status);
        var attachment = Assert.Single(body.GetProperty("content").EnumerateArray());
        Assert.Equal("plan.pdf", attachment.GetProperty("name").GetString());
        Assert.Equal("plan.pdf"u8.ToArray(), attachment.GetProperty("fileBytes").GetBytesFromBase64());

        // An Id that was never seeded and an attachment whose file was never written both give
        // 404.
        foreach (var id in new[] { Guid.NewGuid(), AttachmentsFixture.MissingId })
            Assert.Equal(HttpStatusCode.NotFound, (await _api.Get($"/api/Attachments/download?Id={id}")).Status);
    }
}
