/*
 * Hosts the application for integration tests on a SQLite file in a new temporary folder. Separate
 * label photo, transport and attachment folders inside it are wired into the configuration. The
 * constructor creates those folders and migrates the database before any test runs. Tests then
 * seed rows through Seed, call endpoints with signed-in clients through Get, or send requests
 * straight to the mediator through Send. Disposing the factory deletes the whole folder, database
 * included.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text.Json;
using MediatR;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Prilarix.Persistance.Context;

namespace Prilarix.Tests;

/// <summary>
/// The real Program on a new SQLite database made by the migration, with its own files folders
/// and a signing key from which the tests make real bearer tokens.
/// </summary>
public class ApiFactory : WebApplicationFactory<Program>
{
    /// <summary>
    /// Two GUIDs give 32 random bytes, the 256-bit key used for HMAC-SHA256 signing, and the host
    /// receives the same key in base64.
    /// </summary>
    private readonly byte[] _signingKey = Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).ToArray();

    public string Folder { get; } = Directory.CreateTempSubdirectory("prilarix").FullName;
    public string LabelPhotosPath => Path.Combine(Folder, "labels");
    public string TransportsPath => Path.Combine(Folder, "transports");
    public string AttachmentsPath => Path.Combine(Folder, "attachments");

    public ApiFactory()
    {
        Directory.CreateDirectory(LabelPhotosPath);
        Directory.CreateDirectory(TransportsPath);
        Directory.CreateDirectory(AttachmentsPath);
        // Reading Services builds and starts the host, so the ConfigureWebHost settings are in
        // force when the migration creates the schema in the test database file.
        using var scope = Services.CreateScope();
        scope.ServiceProvider.GetRequiredService<PrilarixDbContext>().Database.Migrate();
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseEnvironment("Testing");
        builder.UseSetting("DatabaseProvider", "Sqlite");
        builder.UseSetting("ConnectionStrings:PrilarixDb", $"Data Source={Path.Combine(Folder, "test.db")}");
        builder.UseSetting("FilesConfiguration:LabelPhotosPath", LabelPhotosPath);
        builder.UseSetting("FilesConfiguration:TransportsPath", TransportsPath);
        builder.UseSetting("FilesConfiguration:AttachmentsPath", AttachmentsPath);
        builder.UseSetting("Authentication:Schemes:Bearer:ValidIssuer", "prilarix-tests");
        builder.UseSetting("Authentication:Schemes:Bearer:ValidAudiences:0", "prilarix");
        builder.UseSetting("Authentication:Schemes:Bearer:SigningKeys:0:Issuer", "prilarix-tests");
        builder.UseSetting("Authentication:Schemes:Bearer:SigningKeys:0:Value", Convert.ToBase64String(_signingKey));
    }

    /// <summary>
    /// Issuer and audience match the settings above, and the token lasts an hour. Passing a
    /// different key gives a token signed with a key the host was not configured with.
    /// </summary>
    public string CreateToken(byte[] key = null)
    {
        return new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Issuer = "prilarix-tests",
            Audience = "prilarix",
            Subject = new ClaimsIdentity(new[] { new Claim("sub", "tester") }),
            Expires = DateTime.UtcNow.AddHours(1),
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key ?? _signingKey), SecurityAlgorithms.HmacSha256)
        });
    }

    public HttpClient CreateSignedInClient()
    {
        var client = CreateClient();
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", CreateToken());
        return client;
    }

    /// <summary>
    /// The body is parsed as JSON whatever the status, so a response with an empty or non-JSON body
    /// makes this method throw.
    /// </summary>
    public async Task<(HttpStatusCode Status, JsonElement Body)> Get(string url)
    {
        var response = await CreateSignedInClient().GetAsync(url);
        return (response.StatusCode, JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement);
    }

    /// <summary>
    /// Each call uses its own scope and context. Entities linked only through navigation properties
    /// are added along with the given ones and saved in one SaveChanges.
    /// </summary>
    public void Seed(params object[] entities)
    {
        using var scope = Services.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<PrilarixDbContext>();
        dbContext.AddRange(entities);
        dbContext.SaveChanges();
    }

    public async Task<TResponse> Send<TResponse>(IRequest<TResponse> request)
    {
        using var scope = Services.CreateScope();
        return await scope.ServiceProvider.GetRequiredService<ISender>().Send(request);
    }

    /// <summary>Output of a poppler-utils tool (pdftotext, pdfinfo) run on the PDF.</summary>
    public static string Poppler(string tool, byte[] pdf)
    {
        var file = Path.GetTempFileName();
        File.WriteAllBytes(file, pdf);
        // pdftotext is given "-" as its output file so its text goes to standard output, while
        // pdfinfo takes only the file. Output is read to the end before WaitForExit so that a full
        // pipe cannot stall the child process.
        var startInfo = new ProcessStartInfo(tool) { RedirectStandardOutput = true, ArgumentList = { file } };
        if (tool == "pdftotext")
            startInfo.ArgumentList.Add("-");
        using var process = Process.Start(startInfo)!;
        var text = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        File.Delete(file);
        return text;
    }

    protected override void Dispose(bool disposing)
    {
        // The folder is removed only on explicit disposal, and only after the base disposal has
        // shut down the host that uses the database file.
        base.Dispose(disposing);
        if (disposing && Directory.Exists(Folder))
            Directory.Delete(Folder, true);
    }
}
