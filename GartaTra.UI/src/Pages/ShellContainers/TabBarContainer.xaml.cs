/*
 * XAML code-behind whose constructor builds its declared content; extends
 * TabBarContainerBaseEltenor.
 */
using GartaTra.UI.Converters;
using Microsoft.Maui.Controls.Xaml;
using GartaTra.UI.Touchables;
using SimpleToolkit.SimpleShell;


namespace GartaTra.UI.Pages.ShellContainers;

public partial class TabBarContainer : TabBarContainerBaseEltenor
{
    public TabBarContainer()
    {
        // Loads the paired XAML; named elements are unset until this runs.
        InitializeComponent();
    }
}
