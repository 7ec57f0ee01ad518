// Stands in for LiteHtmlMaui's builder call.
namespace LiteHtmlMaui;

public static class AppHostBuilderExtensions
{
    /// <summary>LiteHtml is a Label here and needs no handler of its own, so there is nothing to register.</summary>
    public static MauiAppBuilder UseLiteHtml(this MauiAppBuilder builder) => builder;
}
