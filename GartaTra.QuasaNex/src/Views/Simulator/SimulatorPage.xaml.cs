/*
 * Sets the injected view model as the page's binding context and, each time the page appears,
 * passes the page content to it.
 */
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.ViewModels.Simulator;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.UI.NavigationToolbars;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Simulator;


public partial class SimulatorPage : PageRootEltenor
{
	

    public SimulatorPage(ISimulatorPageViewModel simulatorPageViewModel)
    {
        InitializeComponent();
        BindingContext = simulatorPageViewModel;
    }
    /// <summary>
    /// Any other ISimulatorPageViewModel implementation makes the cast yield null, which skips
    /// SetAlertContent.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        (BindingContext as SimulatorPageViewModel)?.SetAlertContent(this.Content);
    }
}
