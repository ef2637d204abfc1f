/*
 * Checks startup as a whole on a fresh ApiFactory: the migrated SQLite schema, the Swagger
 * document and page, and bearer-token authentication on the API.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Prilarix.Persistance.Context;

namespace Prilarix.Tests;

public class StartupTests : IClassFixture<ApiFactory>
{
    private readonly ApiFactory _factory;

    public StartupTests(ApiFactory factory)
    {
        _factory = factory;
    }

    [Fact]
    public void Migration_creates_a_table_for_every_entity_and_leaves_nothing_pending()
    {
        using var scope = _factory.Services.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<PrilarixDbContext>();
        var connection = dbContext.Database.GetDbConnection();
        // The connection is opened directly so sqlite_master can list the tables that actually
        // exist.
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table'";
        var tables = new List<string>();
        using (var reader = command.ExecuteReader())
            while (reader.Read())
                tables.Add(reader.GetString(0));

        var entityTypes = dbContext.Model.GetEntityTypes().ToList();
        // There are 20 mapped entity types, and each must have its table in the database.
        Assert.Equal(20, entityTypes.Count);
        Assert.All(entityTypes, entityType => Assert.Contains(entityType.GetTableName(), tables));
        // No pending migrations means every migration has been applied to the database.
        Assert.Empty(dbContext.Database.GetPendingMigrations());
    }

    [Fact]
    public async Task Swagger_lists_the_seventeen_routes_and_serves_its_page()
    {
        var client = _factory.CreateClient();
        var document = JsonDocument.Parse(await client.GetStringAsync("/swagger/v1/swagger.json"));
        var paths = document.RootElement.GetProperty("paths").EnumerateObject().Select(p => p.Name).ToList();

        // Exactly 17 paths are listed, so adding or removing a route changes this count.
        Assert.Equal(17, paths.Count);
        Assert.Contains("/api/CargoTransports/Photos/pageable", paths);
        Assert.Contains("/api/Comments/attachments/{Id}", paths);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/swagger/index.html")).StatusCode);
    }

    [Fact]
    public async Task Requests_without_a_valid_token_are_refused()
    {
        var client = _factory.CreateClient();
        // A request with no Authorization header gets 401.
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/api/Codes/pageable")).StatusCode);

        // A bearer header with a token CreateToken made from these key bytes is still refused, so
        // a well-formed header alone is not enough.
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _factory.CreateToken(new byte[32]));
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/api/Codes/pageable")).StatusCode);

        // The fixture's signed-in client gets 200 on the same route.
        Assert.Equal(HttpStatusCode.OK, (await _factory.CreateSignedInClient().GetAsync("/api/Codes/pageable")).StatusCode);
    }
}
