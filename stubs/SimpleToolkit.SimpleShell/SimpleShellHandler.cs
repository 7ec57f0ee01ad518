// Stands in for SimpleToolkit's SimpleShell handler. With no screen it has no platform view to
// build; it carries the MauiContext through which Shell creates its pages from the app's services.
using Microsoft.Maui.Handlers;

namespace SimpleToolkit.SimpleShell;

class SimpleShellHandler : ViewHandler<SimpleShell, object>
{
    public SimpleShellHandler() : base(ViewMapper)
    {
    }

    protected override object CreatePlatformView() => new object();
}
