/*
 * Registers the application layer's MediatR handlers and AutoMapper profiles by scanning this
 * assembly, then returns the same collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Prilarix.Application
{
    public static class ConfigureServices
    {
        public static IServiceCollection ConfigureApplicationServices(this IServiceCollection services)
        {
            services.AddMediatR(cfg => cfg.RegisterServicesFromAssembly(typeof(ConfigureServices).Assembly));
            services.AddAutoMapper(typeof(ConfigureServices).Assembly);
            return services;
        }
    }
}
