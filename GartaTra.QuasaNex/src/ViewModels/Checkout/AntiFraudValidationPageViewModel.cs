/*
 * Drives the 3D Secure step of a payment. The page receives the transaction details as
 * PaymentTransactionParameters and publishes the response URL through UrlCallback.
 * WebViewSourceChanged then watches the web view's address. OnApplyFirstParameters must run first,
 * since it resets the completion flag and stores the state that is later repackaged. Once the
 * address reaches the portal, the flag is set and the same transaction data is forwarded to the
 * Success page.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.Legacy.Enums;
using GartaTra.Legacy.Services.Models;

namespace GartaTra.QuasaNex.ViewModels.Checkout
{
    public partial class AntiFraudValidationPageViewModel(
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : BasePageViewModel(alertService, loadingService, navigationService), IAntiFraudValidationPageViewModel
    {
        /// <summary>
        /// Keeps navigation to a single time, since the web view can report several portal
        /// addresses after the challenge ends. It is reset to false whenever new parameters are
        /// applied.
        /// </summary>
        [ObservableProperty]
        private bool _completed3dSecure;

        [ObservableProperty]
        private string _paymentMethod = string.Empty;

        private PaymentTransaction _paymentTransactionType;

        [ObservableProperty] 
        private string _urlCallback = string.Empty;
        private ExecutePaymentTransactionResponse _transactionResponse = new ExecutePaymentTransactionResponse();
        private TransactionPayment _paymentTransactionDTO = new TransactionPayment();

        [RelayCommand]
        private async Task WebViewSourceChanged(string currentSource) =>
            await ExecuteTaskSafely(async () =>
            {
                if (string.IsNullOrWhiteSpace(currentSource))
                    return; 

                // Any address containing the portal root counts as completion, so a redirect to
                // the login page also qualifies.
                if ((currentSource.Contains("https://portal.example/login") ||
                    currentSource.Contains("https://portal.example/")) &&
                    !Completed3dSecure)
                {
                    // The flag is set on the main thread and awaited before navigating, so source
                    // changes that arrive during navigation see it as true and return early.
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        Completed3dSecure = true;
                        return true;
                    });

                    if (NavigationService is not null)
                        await MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            // Null stored values are replaced with empty instances, so the Success
                            // page receives non-null objects.
                            PaymentTransactionParameters parameters = new PaymentTransactionParameters()
                            {
                                TransactionResponse = _transactionResponse ?? new ExecutePaymentTransactionResponse(),
                                PaymentTransaction = _paymentTransactionType,
                                PaymentTransactionDTO = _paymentTransactionDTO ?? new TransactionPayment(),
                                PaymentMethod = PaymentMethod
                            };
                            await NavigationService.GoTo(PageType.Success, parameters);
                        });
                }
            }, false, false, false);


        public override void OnApplyFirstParameters(IParameters parameters)
        {
            base.OnApplyFirstParameters(parameters);
            // Parameters of any other type are ignored, which leaves the previous transaction
            // state in place.
            if (parameters is PaymentTransactionParameters param)
            {
                Completed3dSecure = false;
                PaymentMethod = param.PaymentMethod;
                _paymentTransactionType = param.PaymentTransaction;
                _transactionResponse = param.TransactionResponse;
                _paymentTransactionDTO = param.PaymentTransactionDTO;
                UrlCallback = _transactionResponse.URL;                
            }
        }
    }

    public class PaymentTransactionParameters : IParameters
    {
        public required PaymentTransaction PaymentTransaction { get; set; }
        public required ExecutePaymentTransactionResponse TransactionResponse { get; set; }
        public required TransactionPayment PaymentTransactionDTO { get; set; }
        public required string PaymentMethod { get; set; }
    }
}
