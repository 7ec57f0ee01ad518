// Stands in for SkiaSharp.Views.Maui.Controls.Hosting: the builder call.
namespace SkiaSharp.Views.Maui.Controls.Hosting;

public static class AppHostBuilderExtensions
{
    /// <summary>SKCanvasView needs no handler with no screen, so there is nothing to register.</summary>
    public static MauiAppBuilder UseSkiaSharp(this MauiAppBuilder builder) => builder;
}
