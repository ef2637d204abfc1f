/*
 * Registers the Prilarix EF Core context for dependency injection, choosing SQLite or SQL Server
 * from configuration, with both reading the PrilarixDb connection string.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Prilarix.Persistance.Context;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ConfigureServices
    {
        public static IServiceCollection AddPersistanceServices(this IServiceCollection services, IConfiguration configuration)
        {
            // This is an exact, case-sensitive match, so a missing key or any other value selects
            // SQL Server, which also takes its migrations from this context's assembly.
            if (configuration["DatabaseProvider"] == "Sqlite")
                services.AddDbContext<PrilarixDbContext>(options => options.UseSqlite(configuration.GetConnectionString("PrilarixDb")), ServiceLifetime.Scoped, ServiceLifetime.Scoped);
            else
            services.AddDbContext<PrilarixDbContext>(options => options.UseSqlServer(configuration.GetConnectionString("PrilarixDb"), builder => 
            { builder.MigrationsAssembly(typeof(PrilarixDbContext).Assembly.FullName); }), ServiceLifetime.Scoped, ServiceLifetime.Scoped);
            // The interface is resolved through the concrete registration, so both return the same
            // instance within a scope.
            services.AddScoped<IPrilarixDbContext>(provider => provider.GetRequiredService<PrilarixDbContext>());
            return services;
        }
    }
}
