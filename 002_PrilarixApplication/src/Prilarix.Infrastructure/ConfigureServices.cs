/*
 * Registers infrastructure services: binds the file folder settings from configuration, adds the
 * PDF converter as one shared instance, the PDF, CSV and file services per scope, and bearer-token
 * authentication.
 */
using DinkToPdf;
using DinkToPdf.Contracts;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Prilarix.Application.Services.CsvService;
using Prilarix.Application.Services.FileService;
using Prilarix.Application.Services.PdfService;

namespace Prilarix.Infrastructure
{
    public static class ConfigureServices
    {
        public static IServiceCollection ConfigureInfrastructureServices(this IServiceCollection services, IConfiguration configuration)
        {
            // The section name is taken from the class name, so the settings must sit under a key
            // spelled exactly FilesConfiguration.
            services.Configure<FilesConfiguration>(configuration.GetSection(nameof(FilesConfiguration)));
            // A singleton, so one converter instance serves every request and scope.
            services.AddSingleton<IConverter, WkhtmltopdfConverter>();
            services.AddScoped<IPdfService, PdfService>();
            services.AddScoped<ICsvService, CsvService>();
            services.AddScoped<IFileService, FileService>();

            // Bearer tokens validated from the Authentication:Schemes:Bearer section.
            services.AddAuthentication("Bearer").AddJwtBearer();
            return services;
        }
    }
}
