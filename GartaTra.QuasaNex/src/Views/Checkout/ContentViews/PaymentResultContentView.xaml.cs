/*
 * Shows the payment result screen, filling its labels and buttons with text from the remote config
 * entry named after PaymentResultScreenRemoteConfig. The constructor looks up the user session use
 * cases and starts the fetch. The fetch applies header, content and footer settings on the main
 * thread. The email line is filled only when the user's email can be read.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.UI.Buttons;
using GartaTra.UI.Extensions;
using GartaTra.UI.Labels;
using FirebaseRemoteConfig = GartaTra.Domain.Models.Firebase.RemoteConfig;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class PaymentResultContentView : ContentView
{
    private readonly IUserSessionUseCases _userSessionUseCases;
    public PaymentResultContentView()
    {
        InitializeComponent();
        
        // The service provider is reached through the main page's handler, which may not be
        // attached yet, so the field can stay null and the email step is then skipped.
        if (Application.Current?.MainPage?.Handler?.MauiContext?.Services != null)
            _userSessionUseCases = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IUserSessionUseCases>();
        
        // This call is not awaited, so the view first shows its XAML defaults and the remote
        // values replace them later.
        SettingFirebaseRemoteConfig();
    }

    private async Task SettingFirebaseRemoteConfig() 
    {
        // Work runs on the main thread because every SetRemoteConfig call updates a UI element.
        await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            var remoteConfig = await DependencyService.Get<IFirebaseRemoteConfig>()
                .FetchActivateAndGetAsync<FirebaseRemoteConfig.Pages.PaymentResultScreenRemoteConfig>(
                    nameof(FirebaseRemoteConfig.Pages.PaymentResultScreenRemoteConfig)
                );
            
            // If any one of the three sections is missing, nothing is applied and every element
            // keeps its default.
            if (remoteConfig != null && remoteConfig.Content != null && remoteConfig.Footer != null && remoteConfig.Header != null)
            {
                #region Header
                    _title.SetRemoteConfig(remoteConfig.Header.Title);
                    _paymentWasSuccessful.SetRemoteConfig(remoteConfig.Header.PaymentWasSuccessful);
                    _amountPaid.SetRemoteConfig(remoteConfig.Header.AmountPaid);
                    _folioOperation.SetRemoteConfig(remoteConfig.Header.FolioOperation);
                #endregion

                #region Content
                    _body.SetRemoteConfig(remoteConfig.Content.Body);
                    _notice.SetRemoteConfig(remoteConfig.Content.Notice);
                    
                    if (_userSessionUseCases != null)
                    {
                        var (success, email) = await _userSessionUseCases.GetEmail();
                        if (success)
                        {
                            // The email element stays unconfigured if the email can't be read.
                            if (remoteConfig.Content?.Email != null)
                            {
                                // Email.Text is used as a format string, so a "{0}" in it becomes
                                // the user's email. The fetched config object is changed in place.
                                remoteConfig.Content.Email.Text = string.Format(remoteConfig.Content.Email.Text ?? string.Empty, email); 
                                _emailPayment.SetRemoteConfig(remoteConfig.Content.Email);   
                            }
                        }
                    }
                #endregion

                #region Footer
                    _downloadVoucherAlter.SetRemoteConfig(remoteConfig.Footer.DownloadVoucherAlter);
                    _seePawns.SetRemoteConfig(remoteConfig.Footer.SeePawns);
                #endregion
            }
        });
    }
}
