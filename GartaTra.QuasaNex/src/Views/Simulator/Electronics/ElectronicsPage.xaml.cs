/*
 * Hosts the electronics simulator page: the injected view model becomes its binding context, and
 * on each appearance the page hands its content to the nested page view model's SetAlertContent.
 */
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Simulator.Electronics;

public partial class ElectronicsPage : PageRootEltenor
{
    public ElectronicsPage(IBaseElectronicsPageViewModel baseElectronicsPageViewModel)
    {
        InitializeComponent();
        BindingContext = baseElectronicsPageViewModel;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Only the concrete view model exposes ElectronicsPageViewModel, so other interface
        // implementations, or a null nested model, skip the call.
        if (BindingContext is ViewModels.Simulator.Electronics.BaseElectronicsPageViewModel viewModel
            && viewModel.ElectronicsPageViewModel is not null)
        {
            viewModel.ElectronicsPageViewModel.SetAlertContent(Content);
        }
    }
}
