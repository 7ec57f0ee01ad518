// Stands in for Mopups.Hosting: the builder call.
namespace Mopups.Hosting;

public static class AppHostBuilderExtensions
{
    /// <summary>
    /// MopupService keeps its stack in memory and needs no handler or lifecycle hook, so there is
    /// nothing to register.
    /// </summary>
    public static MauiAppBuilder ConfigureMopups(this MauiAppBuilder builder) => builder;
}
