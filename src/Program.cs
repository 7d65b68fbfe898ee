/*
 * Configures and starts an ASP.NET Core host that serves JSON API controllers, the static
 * front-end files and OpenAPI documentation. It registers a MySQL-backed EF Core context, one
 * shared AutoMapper instance, and scoped repository and service pairs, so each HTTP request
 * resolves its own context and the objects built on it. Every registration has to happen before
 * Build; after that, the middleware order decides how each request is handled.
 */
using AutoMapper;
using renmeria.BLL.Mapper;
using renmeria.BLL.Services;
using renmeria.DLL.Repositories;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.EntityFrameworkCore;
using renmeria.DLL;

class Program
{
    static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Services.AddControllers();
        builder.Services.AddEndpointsApiExplorer();
        builder.Services.AddSwaggerGen();
        builder.Services.AddSwaggerDocument();
        var corsSettings = builder.Configuration.GetSection("Cors");
        var origins = corsSettings["Origins"];
        builder.Services.AddCors(options =>
        {
            // The policy name "OriginPolicy" must match the string passed to UseCors further down;
            // the policy itself accepts any origin, method and header.
            options.AddPolicy("OriginPolicy", builder =>
            {
                builder.AllowAnyOrigin()
                       .AllowAnyMethod()
                       .AllowAnyHeader();
            });
        });

        // Both the context and its options are scoped, so all repositories resolved within one
        // request share a single context. Passing a fixed server version means the provider does
        // not query the server at startup to detect it.
        builder.Services.AddDbContext<BelvivanContractRequestContext>(options =>
        options.UseMySql(builder.Configuration.GetConnectionString("DefaultConnection"),
        new MySqlServerVersion(new Version(5, 7, 44))),
        ServiceLifetime.Scoped,
        ServiceLifetime.Scoped
        );
        //mapper
        var mapperConfig = new MapperConfiguration(mc =>
        {
            mc.AddProfile(new MapperProfile());
        });

        // The mapper is built once from MapperProfile and registered as a singleton, so every
        // scoped service receives the same instance.
        IMapper mapper = mapperConfig.CreateMapper();
        builder.Services.AddSingleton(mapper);

        #region Repositories

        // These are scoped to match the context lifetime; a singleton here would hold on to a
        // context whose request had already ended.
        builder.Services.AddScoped<IContractRepository, ContractRepository>();
        builder.Services.AddScoped<IColumnRepository, ColumnRepository>();
        builder.Services.AddScoped<ISelectOptionRepository, SelectOptionRepository>();
        builder.Services.AddScoped<IRolesRepository, RolesRepository>();
        builder.Services.AddScoped<IUserRolesRepository, UserRolesRepository>();

        #endregion
        #region Services
        builder.Services.AddScoped<IRolesService, RolesService>();
        builder.Services.AddScoped<IUserRolesService, UserRolesService>();
        builder.Services.AddScoped<IContractService, ContractService>();
        builder.Services.AddScoped<IColumnService, ColumnService>();
        builder.Services.AddScoped<ISelectOptionServcie, SelectOptionServcie>();

        #endregion

        // Build freezes the service collection, so no service can be registered after this line.
        var app = builder.Build();

        // UseDefaultFiles only rewrites a directory request such as "/" to a default file name, so
        // it must run before UseStaticFiles, which actually serves that file.
        app.UseDefaultFiles();
        app.UseStaticFiles();
        app.UseAuthorization();
        app.MapControllers();
        app.UseCors("OriginPolicy");
        app.UseOpenApi();
        app.UseSwaggerUi();
        // Any request that no controller route or static file matches returns index.html, which
        // lets client-side routes load the front end.
        app.MapFallbackToFile("/index.html");

        app.Run();
    }
}
