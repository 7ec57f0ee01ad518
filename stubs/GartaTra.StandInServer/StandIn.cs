// Stand-in for the app's backends: builds the minimal API that serves every server the app calls.
// Each area maps its routes in its own file under Endpoints/; a new area adds one line below.
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

namespace GartaTra.StandInServer;

public static class StandIn
{
    public const string DefaultUrl = "http://127.0.0.1:5080";

    /// <summary>Builds the server from its command line (--urls, loopback only) and seeds its state
    /// from the data folder beside the assembly.</summary>
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var urls = builder.Configuration["urls"] ?? DefaultUrl;
        foreach (var url in urls.Split(';', StringSplitOptions.RemoveEmptyEntries))
            if (new Uri(url.Replace("*", "0.0.0.0").Replace("+", "0.0.0.0")).Host is not ("127.0.0.1" or "localhost"))
                throw new ArgumentException($"The stand-in server binds to 127.0.0.1 only, not {url}.");
        builder.WebHost.UseUrls(urls);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.Services.AddSingleton(StandInServer.Store.Load(Path.Combine(AppContext.BaseDirectory, "data")));

        var app = builder.Build();
        app.Use(async (context, next) =>
        {
            await next();
            Console.WriteLine($"{context.Request.Method} {context.Request.Path}{context.Request.QueryString} -> {context.Response.StatusCode}");
        });
        Eltenor.Map(app);
        Catalogs.Map(app);
        Appraisal.Map(app);
        ApiServices.Map(app);
        OpenPay.Map(app);
        Fase2.Map(app);
        Cloud.Map(app);
        CustomerManagement.Map(app);
        PawnTransactions.Map(app);
        WordPress.Map(app);
        TestOnly.Map(app);
        app.MapFallback((HttpRequest request) =>
            J.Status(404, new { error = "NotServed", message = $"The stand-in server has no route for {request.Method} {request.Path}." }));
        return app;
    }

    /// <summary>The address the started server listens on (useful with port 0).</summary>
    public static string Address(this WebApplication app) =>
        app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();

    public static Store Store(this WebApplication app) => app.Services.GetRequiredService<Store>();

    /// <summary>This server's own base URL, as the caller reached it.</summary>
    public static string Base(this HttpRequest request) => $"{request.Scheme}://{request.Host}";
}
