// Stands in for CommunityToolkit.Maui: the builder call, the toolkit's XAML namespace, and the
// namespaces the app imports without using a member of them.
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Behaviors")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Converters")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        /// <summary>
        /// The stand-in controls need no handler and no service, so there is nothing to register;
        /// calling it twice is harmless.
        /// </summary>
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }
}

namespace CommunityToolkit.Maui.Alerts { static class Namespace { } }
namespace CommunityToolkit.Maui.Extensions { static class Namespace { } }
namespace CommunityToolkit.Maui.Core.Extensions { static class Namespace { } }
namespace CommunityToolkit.Maui.Core.Platform { static class Namespace { } }
