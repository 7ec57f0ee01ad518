/*
 * Loads the signed-in client's receipts for every paid operation type, groups them into month
 * sections for a list page, and downloads one receipt's voucher as a PDF. GetItems is the hook the
 * base list page runs when Load is called. It reads the client id from the session, asks the pawn
 * use cases for receipts and groups them under a Spanish (Mexico) month label. OnNavigatedTo calls
 * Load on each visit. The Download command fetches a single voucher and hands its bytes to the
 * Android PDF viewer.
 */
using System.Globalization;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.PaymentReceipts;
using GartaTra.Domain.Models.Groups;
using GartaTra.Domain.Models.Pawns;
using GartaTra.QuasaNex.Helpers;
using GartaTra.QuasaNex.Platforms.Android.DependencyServices;
using GartaTra.QuasaNex.Resources.Strings;

namespace GartaTra.QuasaNex.ViewModels.PaymentReceipts;

/// <summary>
/// Receipts tab: the customer's payments on their pawns, grouped by month; each
/// one's voucher can be downloaded.
/// </summary>
public partial class PaymentReceiptsPageViewModel : ListPageViewModel<ReceiptGrouping>, IPaymentReceiptsPageViewModel
{
    /// <summary>
    /// The operations a customer pays: every operation type but withdrawals.
    /// </summary>
    private static readonly int[] PaidOperations = Enum.GetValues<OperationType>()
        .Where(operation => operation != OperationType.Withdrawal).Select(operation => (int)operation).ToArray();

    /// <summary>
    /// Fixes the culture for month names and title casing, so group headers stay in Spanish
    /// whatever the device language. ToTitleCase capitalises the lowercase month name this culture
    /// produces.
    /// </summary>
    private static readonly CultureInfo Mexico = new("es-MX");

    private readonly IPawnsUseCases _pawnsUseCases;
    private readonly IUserSessionUseCases _userSessionUseCases;

    public override string ScreenName => "TOP_TAP_RECIBOS";

    public PaymentReceiptsPageViewModel(IPawnsUseCases pawnsUseCases,
        IUserSessionUseCases userSessionUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _pawnsUseCases = pawnsUseCases;
        _userSessionUseCases = userSessionUseCases;
    }

    public override void OnNavigatedTo()
    {
        // Reloaded on each visit, so a payment made meanwhile shows up.
        Load();
        ReportAnalyticsTappedTab();
    }

    protected override async Task<(bool Success, IEnumerable<ReceiptGrouping> Items, string ErrorMessage)> GetItems()
    {
        // With no client id in the session nothing is requested, and the page gets a failed result
        // with the generic alert text.
        var (hasClient, idClient) = await _userSessionUseCases.GetIdClient();
        if (!hasClient)
            return (false, [], AppResources.GenericAlertMessage);

        // The use case's success flag and message pass through unchanged, and grouping runs on
        // whatever list came back.
        var (success, receipts, errorMessage) = await _pawnsUseCases.GetReceipts(idClient, PaidOperations);
        // The receipts come in date order, which the months keep.
        var months = receipts
            .GroupBy(receipt => receipt.TransactionDate?.ToString("MMMM yyyy", Mexico) ?? string.Empty)
            .Select(month => new ReceiptGrouping(Mexico.TextInfo.ToTitleCase(month.Key), month));
        // ToList runs the grouping once here, instead of each time the list is enumerated.
        return (success, months.ToList(), errorMessage);
    }

    [RelayCommand]
    private Task Download(Receipt receipt) => ExecuteTaskSafely(async () =>
    {
        // A null command parameter does nothing.
        if (receipt is null)
            return;

        var (success, pdf, errorMessage) = await _pawnsUseCases.DownloadPdfVoucher(receipt.GarmentId, receipt.TransactionId);
        if (!success)
        {
            // A null or empty message from the use case falls back to the generic alert text.
            HandleAlertError(string.IsNullOrEmpty(errorMessage) ? AppResources.GenericAlertMessage : errorMessage);
            return;
        }

        // The document name is built from both ids; for example, garment 12 and transaction 345
        // give "Recibo_12_345".
        await DependencyService.Get<DataViewerAndroid>().ShowPdf($"Recibo_{receipt.GarmentId}_{receipt.TransactionId}", pdf);
    });
}
