// Stands in for ZXing.Net.Maui.Controls' builder call.
namespace ZXing.Net.Maui.Controls;

public static class AppHostBuilderExtensions
{
    /// <summary>BarcodeGeneratorView needs no handler with no screen, and no camera is used, so there is nothing to register.</summary>
    public static MauiAppBuilder UseBarcodeReader(this MauiAppBuilder builder) => builder;
}
