// Stands in for IeuanWalker.Maui.Switch's builder call. The app uses none of its controls (its
// <Switch> is MAUI's), so there is nothing to register.
namespace IeuanWalker.Maui.Switch;

public static class AppHostBuilderExtensions
{
    public static MauiAppBuilder UseSwitch(this MauiAppBuilder builder) => builder;
}
