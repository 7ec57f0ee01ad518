/*
 * Code-behind for a MAUI view that calls Initialize whenever a JewelsViewViewModel becomes its
 * binding context; on iOS, each handler change replaces that context with the first registered
 * IJewelsViewViewModel service.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Devices;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.QuasaNex.ViewModels.Simulator;

namespace GartaTra.QuasaNex.Views.Simulator;

public partial class JewelsView
{
    public JewelsView()
    {
        InitializeComponent();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        if (BindingContext is JewelsViewViewModel viewModel)
        {
            viewModel.Initialize();
        }
    }

    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();

        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            // If any link in this chain is null or no service is registered, the binding context
            // becomes null.
            BindingContext = Application.Current?.MainPage?.Handler?.MauiContext?.Services.GetServices<IJewelsViewViewModel>().FirstOrDefault();
        }
    }
}
