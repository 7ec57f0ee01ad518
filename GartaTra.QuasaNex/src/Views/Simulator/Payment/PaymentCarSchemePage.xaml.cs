/*
 * Code-behind for a page that compiles its XAML and takes its view model from the app's service
 * container when constructed.
 */
using Microsoft.Extensions.DependencyInjection;
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Payment;
using GartaTra.QuasaNex.ViewModels.Simulator.Payment;
using GartaTra.Domain.Models.Simulator;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Simulator.Payment;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PaymentCarSchemePage : PageRootEltenor
{
    public PaymentCarSchemePage()
    {
        InitializeComponent();
        // If there is no current platform application or no registered view model, the binding
        // context is null.
        BindingContext = IPlatformApplication.Current?.Services.GetService<IPaymentCarSchemePageViewModel>();
    }
}
