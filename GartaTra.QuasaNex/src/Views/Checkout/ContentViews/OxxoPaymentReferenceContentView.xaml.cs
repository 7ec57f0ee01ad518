/*
 * Lets the user save a screenshot of a payment reference. A button click checks storage write
 * permission and asks the capture view to capture. The capture view's result event then shows a
 * success popup or an error alert. The alert and navigation services are fetched when the handler
 * changes and stay null until then, so every use is null-guarded.
 */
using GartaTra.Domain.Interfaces.Services;
using GartaTra.QuasaNex.Helpers;
using GartaTra.UI.Popups;
using GartaTra.UI.Resources.Strings;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class OxxoPaymentReferenceContentView : ContentView
{
    #region Services

    private IAlertService _alertService;
    private INavigationService _navigationService;

    #endregion


    #region Init

    public OxxoPaymentReferenceContentView()
	{
		InitializeComponent();

        captureButton.Click += OnCaptureButton;
        captureView.OnResult += OnResult;
    }

	#endregion


    #region Screenshot Result

	private void OnResult(bool success, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // A success with no navigation service falls through to the error alert, if the alert
            // service exists.
            if (success && _navigationService != null)
            {
                await _navigationService.ShowPopup(new AlertPopup(
                    success: true,
                    title: "¡Captura Realizada con éxito!",
                    message: "¡Bien hecho! La captura de pantalla está disponible y se ha guardado en tu galería de fotos."));
            }
            else if (_alertService != null)
            {
                await _alertService.ShowAlertError(AppStrings.ErrorMessage, AppStrings.OxxoCaptureErrorResult);
            }
        });
    }

    private void OnCaptureButton(object sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            var result = await PermissionsHelper.HasStorageWritePermissions();
            
            if (result)
            {
                // The outcome arrives later through OnResult rather than as a return value.
                captureView.Capture();
            }
            else if (_alertService != null)
            {
                await _alertService.ShowAlertError(AppStrings.ErrorMessage, AppStrings.ErrorAccessGallery);
            }
        });
    }

	#endregion


    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();

        // The services come from the main page's container, not this view's own handler. If any
        // link in that chain is null, both fields keep their earlier values.
        if (Microsoft.Maui.Controls.Application.Current?.MainPage?.Handler?.MauiContext?.Services is not null)
        {
            _alertService = Microsoft.Maui.Controls.Application.Current.MainPage.Handler.MauiContext.Services.GetService<IAlertService>();
            _navigationService = Microsoft.Maui.Controls.Application.Current.MainPage.Handler.MauiContext.Services.GetService<INavigationService>();
        }
    }
}
