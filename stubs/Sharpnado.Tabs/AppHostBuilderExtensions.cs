// Stands in for Sharpnado.Tabs: the builder call, the http://sharpnado.com XAML namespace, and the
// Maui.Tabs namespaces the app imports without using a member of them.
[assembly: XmlnsDefinition("http://sharpnado.com", "Sharpnado.Tabs")]

namespace Sharpnado.Tabs
{
    public static class AppHostBuilderExtensions
    {
        /// <summary>
        /// The stand-in tabs need no handler, so there is nothing to register; the stand-in writes
        /// no log, so the two switches change nothing.
        /// </summary>
        public static MauiAppBuilder UseSharpnadoTabs(this MauiAppBuilder builder, bool loggerEnable, bool debugLogEnable = false) => builder;
    }
}

namespace Maui.Tabs.Models { static class Namespace { } }
namespace Maui.Tabs.Plugin { static class Namespace { } }
