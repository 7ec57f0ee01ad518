/*
 * Shows a password-change bottom sheet. Once a platform handler exists, it takes its view model
 * and an alert service from the handler's services. When the main grid is hidden, it replaces the
 * scrollable content with a success view showing the email.
 */
namespace GartaTra.QuasaNex.Views.Profile.Modals;

using Microsoft.Extensions.DependencyInjection;
using GartaTra.QuasaNex.ViewModels.Profile.Modals;
using GartaTra.QuasaNex.Views.Profile.Modals.Views;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Profile.Modals;
using GartaTra.UI.Popups;

public partial class ChangePasswordModal : BottomSheetBaseEltenor
{
    public ChangePasswordModal()
    {
        this.InitializeComponent();

        // Services are reachable only through the handler's MauiContext, so resolution waits for
        // this event rather than running in the constructor.
        this.HandlerChanged += this.ChangePasswordModalHandlerChanged;

        this.mainGrid.PropertyChanged += this.MainGrid_PropertyChanged;
    }

    private void MainGrid_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Reacts only to the grid turning invisible. Showing it again does not restore the form.
        if (e.PropertyName == IsVisibleProperty.PropertyName && !this.mainGrid.IsVisible)
        {
            // Skipped when the resolved context isn't this concrete view model type, or none was
            // registered.
            if (this.BindingContext is ChangePasswordModalViewModel viewModel)
            {
                SuccessChangedPassword successChangedPassword = new()
                {
                    Email = viewModel.Email,
                };

                this.scrollView.Content = successChangedPassword;
            }
        }
    }

    private void ChangePasswordModalHandlerChanged(object? sender, EventArgs e)
    {
        if (this.Handler?.MauiContext is not null)
        {
            this.BindingContext = this.Handler.MauiContext.Services.GetService<IChangePasswordModalViewModel>();

            var alertService = this.Handler.MauiContext.Services.GetService<IAlertService>();

            // With no registered alert service, the grid is simply not handed over.
            if (alertService is not null)
            {
                alertService.Content = this.mainGrid;
            }
        }
    }
}
