/*
 * Shows the outcome of a card payment that arrives as PaymentTransactionParameters. On the first
 * parameters it keeps the amount and the transaction id, then CheckStatus asks the payments API
 * and OpenPay for the charge's status and raises the paid, pending or declined flag that the page
 * binds to. A paid charge is finalized with the customer's email, which may replace the folio
 * shown, and is reported as a purchase. DownloadReceipt reuses the kept parameters to fetch the
 * receipts, and ClosePage sets NewPaymentIntent so the pawn tabs clear the ticked amounts and read
 * their pawns again.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Extensions;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.Legacy.Enums;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.Services.Models;
using GartaTra.Legacy.UseCases.Contracts;
using GartaTra.QuasaNex.Helpers;
using GartaTra.QuasaNex.Platforms.Android.DependencyServices;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.Services;

namespace GartaTra.QuasaNex.ViewModels.Checkout;

/// <summary>
/// Result of a card payment: the status of the transaction's charge at OpenPay tells whether it was
/// paid, declined or is pending; a paid transaction is finalized and its receipt can be downloaded.
/// </summary>
public partial class PaymentResultPageViewModel : BasePageViewModel, IPaymentResultPageViewModel
{
    private readonly IUserSessionUseCases _userSessionUseCases;
    private readonly ICheckoutService _checkoutService;
    /// <summary>
    /// Kept from the first parameters. DownloadReceipt does nothing while this is null, which is
    /// the case when parameters of another type arrived.
    /// </summary>
    private PaymentTransactionParameters _payment;

    [ObservableProperty] private bool _isSuccessfulPayment;
    [ObservableProperty] private bool _isPaymentDeclined;
    [ObservableProperty] private bool _isPendingPayment;
    [ObservableProperty] private decimal _montoPago;
    /// <summary>
    /// Starts as the transaction id; after a successful finalization it can be replaced by another
    /// folio.
    /// </summary>
    [ObservableProperty] private string _folioTransaccion = string.Empty;

    public override string ScreenName => "RESULTADO_PAGO";

    public PaymentResultPageViewModel(IUserSessionUseCases userSessionUseCases,
        ICheckoutService checkoutService,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _userSessionUseCases = userSessionUseCases;
        _checkoutService = checkoutService;
    }

    public override void OnApplyFirstParameters(IParameters parameters)
    {
        base.OnApplyFirstParameters(parameters);

        if (parameters is PaymentTransactionParameters payment)
        {
            _payment = payment;
            // A null DTO or charge gives an amount of zero instead of throwing.
            MontoPago = payment.PaymentTransactionDTO?.Cargo?.Monto ?? decimal.Zero;
            FolioTransaccion = payment.TransactionResponse?.IdTransaccion ?? string.Empty;
            // CheckStatus queries by FolioTransaccion, so it must run after the line above sets
            // it.
            CheckStatus();
        }
    }

    /// <summary>
    /// Whatever the outcome, the cart has been charged or must be chosen again, so it is emptied.
    /// </summary>
    private Task CheckStatus() => ExecuteTaskSafely(async () =>
    {
        // The payments query names the OpenPay charge of the transaction; the charge's status says
        // whether it was paid.
        var (payment, _) = await DependencyService.Get<IApiManager>().ConsultaStatusPago(FolioTransaccion);
        // The charge is looked up by the Referencia from the payments query. When that query
        // returns nothing, the transaction id itself is used. The authorization is kept as a
        // fallback folio.
        var (found, status, authorization, _) = await DependencyService.Get<IPaymentCardUseCases>().GetInfCharge(payment?.Referencia ?? FolioTransaccion);
        // When OpenPay has no such charge, the status falls back to the payments query's
        // EstadoTransaccion. That value can be null, and a null status ends in the declined
        // branch.
        if (!found)
            status = payment?.EstadoTransaccion;

        // Statuses are compared with the description strings of the OpenpayStatus values. A status
        // that is neither completed nor one of the three pending ones, including null, counts as
        // declined.
        if (status == OpenpayStatus.Completed.GetDescription())
        {
            var (_, email) = await _userSessionUseCases.GetEmail();
            // The finalization error is not checked here, so the paid flag is set whether or not
            // finalization succeeded.
            var (finalized, error) = await DependencyService.Get<IApiManager>().FinalizePaymentTransactionAsync(
                new FinalizePaymentTransactionRequest { IdTransaccion = FolioTransaccion, Correo = email });
            // The folio comes from the id returned by finalization, then the charge authorization,
            // then the transaction id. For example, with no finalization result and authorization
            // "123456", the page shows "123456".
            FolioTransaccion = finalized?.IdTransaccionEltenor ?? authorization ?? FolioTransaccion;
            IsSuccessfulPayment = true;
            // The purchase event carries the folio after that replacement, not necessarily the
            // original transaction id.
            ReportAnalytics("purchase", new Dictionary<string, object>
            {
                { "transaction_id", FolioTransaccion },
                { "value", MontoPago },
                { "currency", "MXN" },
                { "payment_type", _payment.PaymentMethod },
                { "platform", DeviceInfo.Platform.ToString() },
                { "screen_name", ScreenName },
            });
        }
        else if (status is not null && (status == OpenpayStatus.ChargePending.GetDescription()
                 || status == OpenpayStatus.InProgress.GetDescription() || status == OpenpayStatus.PendingConfirmation.GetDescription()))
        {
            IsPendingPayment = true;
        }
        else
        {
            IsPaymentDeclined = true;
        }

        // These clears run after all three branches: the cart, the checkout's ticked operations
        // and the session's loaded pawns, in that order.
        DependencyService.Get<IShoppingCar>().CleanCart();
        _checkoutService.CleanCheckout();
        _userSessionUseCases.CleanLoadedPawns();
    }, true, false, false, finallyAction: () =>
    {
        IsPaymentDeclined = true;
        return Task.CompletedTask;
    });

    [RelayCommand]
    private Task DownloadReceipt() => ExecuteTaskSafely(async () =>
    {
        if (_payment is null)
            return;

        // The receipt is requested with the pawns of the original charge and the original
        // transaction id, not with the folio shown after finalization.
        var (receipt, error) = await DependencyService.Get<IApiManager>().GetTransactionReceiptAsync(new GetTransactionReceiptRequest
        {
            Partidas = _payment.PaymentTransactionDTO?.Partidas,
            Transaccion = new TransactionRequest { IdTransaccion = _payment.TransactionResponse?.IdTransaccion }
        });

        // Vouchers with an empty Recibo are dropped. If none remain, the API's error description
        // is shown, or the generic message when there is none.
        var vouchers = receipt?.Comprobantes?.ReciboList?.Where(voucher => !string.IsNullOrEmpty(voucher.Recibo)).ToList() ?? [];
        if (vouchers.Count == 0)
        {
            HandleAlertError(error?.Description ?? AppResources.GenericAlertMessage);
            return;
        }

        // Each voucher opens as its own PDF, one after another, named by its pawn folio and
        // operation name.
        foreach (var voucher in vouchers)
            await DependencyService.Get<DataViewerAndroid>().ShowPdf($"Recibo_{voucher.FolioPartida}_{voucher.NombreOperacion}", voucher.Recibo);
    });

    /// <summary>
    /// Back to the pawns, to see them paid or to choose them again.
    /// </summary>
    [RelayCommand]
    private Task ClosePage() => MainThread.InvokeOnMainThreadAsync(() =>
    {
        // PawnsPageViewModel.OnNavigatedTo reads and resets this flag the next time a tab shows.
        Preferences.Set("NewPaymentIntent", true);
        // An absolute route, so it replaces the checkout stack and lands on the pawns tab for the
        // Valid filter.
        return Shell.Current.GoToAsync("///Main/PawnsTab/" + TypeFilters.Valid.GetDescription());
    });

    /// <summary>
    /// Dials the first customer service line.
    /// </summary>
    [RelayCommand]
    private Task HelpCall() => ContactHelper.CallPhone(AppResources.PhoneOne);

    [RelayCommand]
    private Task OpenWhatsApp() => ContactHelper.OpenWhatsApp();
}
