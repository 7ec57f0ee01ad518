using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Extensions;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Pawns;
using GartaTra.Domain.Models.Messaging;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Repositories;
using GartaTra.QuasaNex.Services;

namespace GartaTra.QuasaNex.ViewModels.Pawns;

/// <summary>
/// One tab of My pawns: the customer's pawns of the tab's state. Ticking an operation of a pawn
/// adds it to the amount to pay; paying puts the ticked operations in the cart.
/// </summary>
public partial class PawnsPageViewModel : ListPageViewModel<PartidasModel>, IPawnsPageViewModel
{
    /// <summary>
    /// The pawn state each tab route of AppShell lists.
    /// </summary>
    private static readonly Dictionary<string, BalanceType> BalanceTypeByRoute = new()
    {
        ["Active"] = BalanceType.Active,
        ["ToExpired"] = BalanceType.Due,
        ["ToSell"] = BalanceType.Merchant,
        ["OnExcess"] = BalanceType.Excess,
        ["Expired"] = BalanceType.Expired,
    };

    private const int PageSize = 10;

    /// <summary>
    /// The payments seen by any tab, and by this tab when it last read its pawns.
    /// </summary>
    private static int _paymentsSeen;
    private int _paymentsRead;

    private readonly ICheckoutService _checkoutService;
    private readonly PawnRepository _pawnRepository = DependencyService.Get<PawnRepository>();

    /// <summary>
    /// The tab's route under PawnsTab, given by the page.
    /// </summary>
    public string Route { get; set; } = "Active";

    [ObservableProperty]
    private decimal _total;

    public override string ScreenName => "MIS_EMPENOS";

    public PawnsPageViewModel(ICheckoutService checkoutService,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _checkoutService = checkoutService;
        Total = _checkoutService.Total;
        // The total is shared by the five tabs, so each shows the amount ticked in any of them.
        WeakReferenceMessenger.Default.Register<SendTotalCheckout>(this, (recipient, message) =>
            MainThread.BeginInvokeOnMainThread(() => ((PawnsPageViewModel)recipient).Total = message.Value));
    }

    public override void OnNavigatedTo()
    {
        // A payment's end (a card payment, an OXXO reference) sets NewPaymentIntent: the amounts
        // ticked start from nothing, and every tab reads its pawns again when it next shows.
        if (Preferences.Get("NewPaymentIntent", false))
        {
            Preferences.Set("NewPaymentIntent", false);
            _checkoutService.CleanCheckout();
            _paymentsSeen++;
        }
        if (Items.Count == 0 || _paymentsRead != _paymentsSeen)
        {
            _paymentsRead = _paymentsSeen;
            Load();
        }
        ReportAnalyticsTappedTab();
    }

    /// <summary>
    /// Every page of the tab's pawns, read one after another.
    /// </summary>
    protected override async Task<(bool Success, IEnumerable<PartidasModel> Items, string ErrorMessage)> GetItems()
    {
        var balanceType = BalanceTypeByRoute.GetValueOrDefault(Route, BalanceType.Active);
        var pawns = new List<PartidasModel>();
        int? page = 1;
        while (page is { } number && pawns.Count < 1000)
        {
            var (items, error, pagination) = await _pawnRepository.GetListPawns(balanceType, PageSize, number);
            if (!string.IsNullOrEmpty(error))
                return (false, [], error);

            pawns.AddRange(items);
            page = pagination?.NextPage > number ? pagination.NextPage : null;
        }

        return (true, pawns, string.Empty);
    }

    [RelayCommand]
    private Task Selected(PartidasModel pawn) => pawn is null
        ? Task.CompletedTask
        : MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(PageType.PawnDetail, new PawnDetailParameters { Pawn = pawn }));

    /// <summary>
    /// An operation of the pawn was ticked, unticked or its amount changed.
    /// </summary>
    [RelayCommand]
    private void AddRemoveOperation(PartidasModel pawn)
    {
        if (pawn is null)
            return;

        _checkoutService.UpdateCheckout(pawn);
        Total = _checkoutService.Total;
    }

    [RelayCommand]
    private Task Pay() => ExecuteTaskSafely(async () =>
    {
        if (Total <= decimal.Zero)
            return;

        var filter = Enum.GetValues<TypeFilters>().FirstOrDefault(type => type.GetDescription() == Route, TypeFilters.Valid);
        await _checkoutService.AddToCashAsync(filter);
    });
}
