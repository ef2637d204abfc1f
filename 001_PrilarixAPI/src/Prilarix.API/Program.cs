/*
 * Starts the web host. It registers the persistence, application and infrastructure layers,
 * controllers, Swagger, an open CORS policy and a fallback authorization rule, then builds the
 * pipeline and runs it.
 */
using Prilarix.Application;
using Prilarix.Infrastructure;
using Prilarix.Persistance;
using Microsoft.AspNetCore.Authorization;
using Microsoft.OpenApi.Models;

var builder = WebApplication.CreateBuilder(args);

// Add services to the container.
builder.Services.AddPersistanceServices(builder.Configuration);
builder.Services.ConfigureApplicationServices();
builder.Services.ConfigureInfrastructureServices(builder.Configuration);

builder.Services.AddControllers();
// Learn more about configuring Swagger/OpenAPI at https://aka.ms/aspnetcore/swashbuckle
builder.Services.AddEndpointsApiExplorer();
builder.Services.AddSwaggerGen();

builder.Services.AddCors(options =>
{
    options.AddPolicy("AllowAll", builder =>
    {
        builder.AllowAnyOrigin()
            .AllowAnyMethod()
            .AllowAnyHeader();
    });
});

builder.Services.AddAuthorization(opt =>
{
    var policy = new AuthorizationPolicyBuilder(new string[] { "Bearer" })
    .RequireAuthenticatedUser()
    .Build();

    // Applies to every endpoint that has no authorization attributes of its own, so controller
    // actions need an authenticated user under the Bearer scheme unless marked otherwise.
    opt.FallbackPolicy = policy;
});

var app = builder.Build();

// Configure the HTTP request pipeline.

app.UseSwagger();
app.UseSwaggerUI(opt =>
{
    opt.SwaggerEndpoint("/swagger/v1/swagger.json", "PrilarixAPI");
});

app.UseCors("AllowAll");

app.UseAuthorization();

app.MapControllers();

app.Run();
