using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Prilarix.Persistance.Context;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ConfigureServices
    {
        public static IServiceCollection AddPersistanceServices(this IServiceCollection services, IConfiguration configuration)
        {
            services.AddDbContext<PrilarixDbContext>(options => options.UseSqlServer(configuration.GetConnectionString("PrilarixDb"), builder => 
            { builder.MigrationsAssembly(typeof(PrilarixDbContext).Assembly.FullName); }), ServiceLifetime.Scoped, ServiceLifetime.Scoped);
            return services;
        }
    }
}
