using GartaTra.UI.Converters;
using Microsoft.Maui.Controls.Xaml;
using GartaTra.UI.Touchables;
using SimpleToolkit.SimpleShell;


namespace GartaTra.UI.Pages.ShellContainers;

[XamlFilePath("Pages\\ShellContainers\\TabBarContainer.xaml")]
public partial class TabBarContainer : TabBarContainerBaseEltenor
{
    public TabBarContainer()
    {
        // Builds the title strip and page host declared in the XAML.
        InitializeComponent();
    }
}
