using GartaTra.Host;
using GartaTra.StandInServer;
using Microsoft.AspNetCore.Builder;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GartaTra.Tests;

/// <summary>
/// The app as a user meets it: the stand-in server on a free loopback port, GARTATRA_SERVER pointing
/// at it, and the app started by the host in a fresh data folder.
/// </summary>
public sealed class Phone : IDisposable
{
    public WebApplication Server { get; }
    public AppHost App { get; }
    public StringWriter Output { get; } = new();
    readonly string _data = Directory.CreateTempSubdirectory("gartatra-test").FullName;

    /// <param name="beforeStart">Changes the server's state or the phone's data folder before the app starts.</param>
    /// <param name="serve">Adds to the server's pipeline before it starts.</param>
    public Phone(Action<Store, string> beforeStart = null, Action<WebApplication> serve = null)
    {
        Server = StandIn.Create(["--urls", "http://127.0.0.1:0"]);
        serve?.Invoke(Server);
        Server.StartAsync().GetAwaiter().GetResult();
        Environment.SetEnvironmentVariable("GARTATRA_SERVER", Server.Address());
        beforeStart?.Invoke(Store, _data);
        App = AppHost.Start(_data, TextWriter.Synchronized(Output));
    }

    public Store Store => Server.Store();

    /// <summary>Signs in on the Login page as a user does and waits for the dashboard.</summary>
    public void SignIn(string email = "laura.mendez@correo.example", string password = "Empeno2024!")
    {
        App.WaitFor("page LoginPage");
        App.Type("Correo electrónico", email);
        App.Type("entry", password);
        App.Tap("Iniciar sesión");
        App.WaitFor("page DashboardPage");
    }

    public void Dispose()
    {
        App.Dispose();
        Server.StopAsync().GetAwaiter().GetResult();
        Directory.Delete(_data, true);
    }
}
