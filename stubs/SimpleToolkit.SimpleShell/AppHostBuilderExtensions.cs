// Stands in for SimpleToolkit.SimpleShell's builder call: it registers SimpleShell's headless
// handler and keeps the app's services for it when the app is built.
namespace SimpleToolkit.SimpleShell;

public static class AppHostBuilderExtensions
{
    /// <summary>With no platform there are no transitions; <paramref name="usePlatformTransitions"/> changes nothing.</summary>
    public static MauiAppBuilder UseSimpleShell(this MauiAppBuilder builder, bool usePlatformTransitions)
    {
        builder.ConfigureMauiHandlers(handlers => handlers.AddHandler<SimpleShell, SimpleShellHandler>());
        builder.Services.AddSingleton<IMauiInitializeService, ServicesKeeper>();
        return builder;
    }

    class ServicesKeeper : IMauiInitializeService
    {
        public void Initialize(IServiceProvider services) => SimpleShell.Services = services;
    }
}
