// Stands in for SimpleToolkit.Core's builder calls. With no screen there are no system bars to draw
// behind or to colour, so they change nothing.
namespace SimpleToolkit.Core;

public static class AppHostBuilderExtensions
{
    public static MauiAppBuilder DisplayContentBehindBars(this MauiAppBuilder builder) => builder;

    public static MauiAppBuilder SetDefaultStatusBarAppearance(this MauiAppBuilder builder, Color color = null, bool lightElements = true) => builder;
}
