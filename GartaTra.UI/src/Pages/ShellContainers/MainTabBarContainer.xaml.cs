/*
 * Code-behind that builds the tab bar container from its XAML markup.
 */
using SimpleToolkit.SimpleShell;

namespace GartaTra.UI.Pages.ShellContainers;

public partial class MainTabBarContainer : TabBarContainerBaseEltenor
{
	public MainTabBarContainer()
	{
		// Loads the XAML-defined content into this instance.
		InitializeComponent();
	}
}
