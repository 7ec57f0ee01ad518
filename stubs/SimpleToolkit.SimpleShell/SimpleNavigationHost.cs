// Stands in for SimpleToolkit.SimpleShell.SimpleNavigationHost: the place in a ShellGroupContainer
// where the current page is shown. With no screen it shows nothing; Shell.CurrentPage is the page.
namespace SimpleToolkit.SimpleShell;

public class SimpleNavigationHost : View
{
}
