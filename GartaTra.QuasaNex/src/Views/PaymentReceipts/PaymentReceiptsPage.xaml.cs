/*
 * Shows the payment receipts tab, binds its XAML layout to the injected view model and sends the
 * back button to the shell's previous tab.
 */
using GartaTra.QuasaNex.Views.PaymentReceipts.ContentViews;
using GartaTra.Domain.Interfaces.ViewModels.PaymentReceipts;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.UI.NavigationToolbars;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.PaymentReceipts;

/// <summary>
/// Payment receipts page.
/// </summary>
public partial class PaymentReceiptsPage : PageTabRoot
{
    public PaymentReceiptsPage(
        IPaymentReceiptsPageViewModel paymentReceiptsPageViewModel,
        IAlertService alertService,
        INavigationService navigationService
    ) : base (alertService, navigationService)
	{
		InitializeComponent();

		BindingContext = paymentReceiptsPageViewModel;
	}

	protected override bool OnBackButtonPressed()
	{
		// Go back to the previously selected tab
		if (Application.Current?.MainPage is AppShell appShell)
		{
			// The shell's result becomes the handled flag, so base handling is skipped.
			return appShell.NavigateBackToPreviousTab();
		}

		// Reached when there is no current application or its main page isn't the app shell.
		return base.OnBackButtonPressed();
	}
}
