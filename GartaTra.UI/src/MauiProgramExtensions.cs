using CommunityToolkit.Maui;
using IeuanWalker.Maui.Switch;
using LiteHtmlMaui;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using Mopups.Hosting;
using GartaTra.UI.CaptureView;
using GartaTra.UI.Entries;
#if ANDROID
using GartaTra.UI.Handlers.CaptureView;
using GartaTra.UI.Handlers.Inputs;
using GartaTra.UI.Handlers.Labels;
using GartaTra.UI.Handlers.Plainer;
using GartaTra.UI.Handlers.Touchables;
#endif
using GartaTra.UI.Inputs;
using GartaTra.UI.Labels;
using GartaTra.UI.Touchables;
using SimpleToolkit.Core;
using SimpleToolkit.SimpleShell;
using SkiaSharp.Views.Maui.Controls.Hosting;
using Sharpnado.Tabs;

namespace GartaTra.UI;

public static class MauiProgramExtensions
{
    public static MauiAppBuilder UseGartaTraUI(this MauiAppBuilder builder)
    {
        builder
            .ConfigureMauiHandlers(handlers =>
            {
                handlers.AddGartaTraUiHandlers();
            })
            .UseSimpleShell(true)
            .UseSkiaSharp()
            .UseSwitch()
            .UseSharpnadoTabs(false, true)
            .UseMauiCommunityToolkit()
            .ConfigureMopups()
            .ConfigureFonts(fonts =>
            {
                // The second argument is the alias that styles and XAML use as FontFamily;
                // renaming it breaks every reference to it.
                fonts.AddFont("roboto_light.ttf", "RobotoLight");
                fonts.AddFont("roboto_regular.ttf", "Roboto");
                fonts.AddFont("roboto_medium.ttf", "RobotoMedium");
                fonts.AddFont("roboto_bold.ttf", "RobotoBold");

                fonts.AddFont("icons_eltenor_font.ttf", "EltenorIconsFont");
            });

        // Content is drawn behind the system bars, so pages must leave room for the status and
        // navigation bars themselves.
        builder.DisplayContentBehindBars();
        // A transparent default status bar lets the content drawn behind the bars show through.
        builder.SetDefaultStatusBarAppearance(Colors.Transparent, false);

        builder.UseLiteHtml();

        return builder;
    }
    /// <summary>
    /// Maps each custom control type to its native handler. Called from the ConfigureMauiHandlers
    /// step in UseGartaTraUI, and public so a host can register the same mappings on its own handler
    /// collection.
    /// </summary>
    public static IMauiHandlersCollection AddGartaTraUiHandlers(this IMauiHandlersCollection collection)
    {
#if ANDROID
        return collection
                .AddHandler(typeof(TouchableEltenor), typeof(TouchableEltenorHandler))
                .AddHandler(typeof(LabelEltenor), typeof(LabelEltenorHandler))
                .AddHandler(typeof(CaptureViewEltenor), typeof(CaptureViewEltenorHandler))
                .AddHandler(typeof(EntryPlainerEltenor), typeof(EntryPlainerEltenorHandler))
                .AddHandler(typeof(BaseMaterialPickerEltenor), typeof(MaterialPickerEltenorHandler));
#else
        return collection;
#endif
    }
}
#if ANDROID
/// <summary>
/// An empty subclass that exposes the Android resource designer type under this namespace.
/// </summary>
public class Resource : _Microsoft.Android.Resource.Designer.Resource
{
}
#endif
