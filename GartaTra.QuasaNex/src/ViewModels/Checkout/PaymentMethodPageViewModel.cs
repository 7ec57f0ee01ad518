using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Views;
using GartaTra.Legacy.Enums;
using GartaTra.Legacy.Models.GartaTraFase2;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.UseCases.Contracts;
using GartaTra.QuasaNex.Platforms.Android.DependencyServices;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.Views.Checkout.Modals;

namespace GartaTra.QuasaNex.ViewModels.Checkout;

/// <summary>
/// Choice of how to pay the cart: a saved card (then its CVV), a new card, cash at OXXO, or the
/// guides to pay through Bancanet or the Citibanamex app.
/// </summary>
public partial class PaymentMethodPageViewModel : BasePageViewModel, IPaymentMethodPageViewModel
{
    /// <summary>
    /// Citibanamex's online banking, and the link that opens its app.
    /// </summary>
    private const string BancanetUrl = "https://www.banamex.com/bancanet";
    private const string AppCitibanamexUrl = "citibanamex://";

    /// <summary>
    /// The card status id of a card that can be charged.
    /// </summary>
    private const int ActiveCardStatusId = 1;

    private readonly IUserSessionUseCases _userSessionUseCases;
    private readonly IShoppingCar _shoppingCar = DependencyService.Get<IShoppingCar>();

    [ObservableProperty]
    private decimal _total;

    [ObservableProperty]
    private bool _isPaymentCardExpanded;

    [ObservableProperty]
    private bool _isDelete;

    [ObservableProperty]
    private ObservableCollection<CardDetailGartaTraFase2> _customerCards = [];

    [ObservableProperty]
    private CardDetailGartaTraFase2 _selectedCard;

    /// <summary>
    /// Cash at OXXO is chosen instead of a card.
    /// </summary>
    [ObservableProperty]
    private bool _isOxxoSelected;

    [ObservableProperty]
    private OxxoPaymentReferenceRemoteConfig _remoteConfig;

    /// <summary>
    /// Set by the page once its Bayonet web view is loaded.
    /// </summary>
    public Func<Task<string>> GetBayonetFingerprint { get; set; }

    public override string ScreenName => "METODOS_PAGO";

    public PaymentMethodPageViewModel(IUserSessionUseCases userSessionUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _userSessionUseCases = userSessionUseCases;
    }

    public override void OnNavigatedTo()
    {
        Total = _shoppingCar.Total;
        SettingFirebaseRemoteConfig();
    }

    protected override async Task SettingFirebaseRemoteConfig()
    {
        RemoteConfig ??= await GetSettingsRemoteConfig<OxxoPaymentReferenceRemoteConfig>(MinIntervalRemoteConfig);
    }

    /// <summary>
    /// Marks which cards can be charged: a card with no status, or an active one, can; an expired
    /// one is flagged so the page says why it can't.
    /// </summary>
    internal static List<CardDetailGartaTraFase2> SetCardsState(List<CardDetailGartaTraFase2> cards)
    {
        foreach (var card in cards)
        {
            card.IsCardExpired = card.Status?.Description?.Contains("venc", StringComparison.OrdinalIgnoreCase) ?? false;
            card.IsCardEnabled = !card.IsCardExpired && (card.Status is null || card.Status.Id == ActiveCardStatusId);
        }
        return cards;
    }

    [RelayCommand]
    private Task LoadCustomerCards(bool isExpanded) => ExecuteTaskSafely(ReloadCards, true, false, true);

    private async Task ReloadCards()
    {
        var (success, cards, errorMessage) = await DependencyService.Get<IPaymentCardUseCases>().GetCards();
        if (!success && errorMessage is not null)
            HandleAlertError(errorMessage);

        SelectedCard = null;
        CustomerCards = new ObservableCollection<CardDetailGartaTraFase2>(SetCardsState(cards ?? []));
    }

    [RelayCommand]
    private Task AddNewCardPaymentMethod() =>
        MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(PageType.PaymentMethodNew));

    [RelayCommand]
    private Task EditCards()
    {
        IsDelete = !IsDelete;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Touching a card selects it, or clears it when already selected; a disabled card is ignored.
    /// </summary>
    [RelayCommand]
    private void SelectCard(CardDetailGartaTraFase2 card)
    {
        if (card is null || !card.IsCardEnabled)
            return;

        card.IsSelected = !card.IsSelected;
        SelectedCard = card.IsSelected ? card : null;
        foreach (var other in CustomerCards.Where(other => other != card))
            other.IsSelected = false;

        if (card.IsSelected)
            IsOxxoSelected = false;
    }

    [RelayCommand]
    private Task DeleteCard(CardDetailGartaTraFase2 card) => ConfirmDeleteCard(card, () =>
    {
        IsDelete = false;
        return ReloadCards();
    });

    /// <summary>
    /// Choosing OXXO clears the chosen card and reminds how the reference is paid.
    /// </summary>
    [RelayCommand]
    private Task SelectOxxo()
    {
        IsOxxoSelected = !IsOxxoSelected;
        if (!IsOxxoSelected)
            return Task.CompletedTask;

        foreach (var card in CustomerCards)
            card.IsSelected = false;
        SelectedCard = null;
        return MainThread.InvokeOnMainThreadAsync(() => NavigationService.ShowPopup(new OxxoReminderPopup()));
    }

    /// <summary>
    /// Shows the steps of the Bancanet or Citibanamex app option; their last button opens
    /// Bancanet or the app.
    /// </summary>
    [RelayCommand]
    private Task SelectPaymentOption(PaymentOption option)
    {
        Page popup = option switch
        {
            PaymentOption.BancanetRegister => new BancanetRegisterServicePopup { Action = OpenBancanet },
            PaymentOption.BancanetPay => new BancanetPayPopup { Action = OpenBancanet },
            PaymentOption.AppCitibanamexRegister => new AppRegisterServicePopup { Action = OpenAppCitibanamex },
            PaymentOption.AppCitibanamexPay => new AppPayPopup { Action = OpenAppCitibanamex },
            _ => null
        };

        ReportAnalyticsClickButton("select_payment_option", option.ToString());
        return popup is null ? Task.CompletedTask : MainThread.InvokeOnMainThreadAsync(() => NavigationService.ShowPopup(popup));
    }

    private void OpenBancanet() => MainThread.BeginInvokeOnMainThread(async () => await Launcher.Default.OpenAsync(new Uri(BancanetUrl)));

    /// <summary>
    /// Without the app installed, says so.
    /// </summary>
    private void OpenAppCitibanamex() => MainThread.BeginInvokeOnMainThread(async () =>
    {
        if (!await DependencyService.Get<OpenExternalApplicationAndroid>().OpenApplication(AppCitibanamexUrl))
            await NavigationService.ShowPopup(new ExternalAppErrorPopup());
    });

    /// <summary>
    /// With OXXO chosen, generates its payment reference; with a card chosen, asks for its CVV
    /// before charging it.
    /// </summary>
    [RelayCommand]
    private Task Payment() => ExecuteTaskSafely(async () =>
    {
        if (_shoppingCar.ShopList.Count == 0)
            return;

        if (IsOxxoSelected)
        {
            await MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(PageType.OxxoPaymentReference));
            return;
        }

        if (SelectedCard is null)
        {
            HandleAlertError("Elige una tarjeta o un método de pago.");
            return;
        }

        var (hasCustomer, idCustomer, customerError) = await DependencyService.Get<IPaymentCardUseCases>().GetIdCustomer();
        if (!hasCustomer)
        {
            HandleAlertError(customerError ?? AppResources.PaymentGeneralErrorMessage);
            return;
        }

        var request = await PaymentTransactionRequestFactory.Create(_userSessionUseCases, idCustomer, SelectedCard.IdOpenpay,
            SelectedCard, SelectedCard.Customer?.HolderName, null, GetBayonetFingerprint);

        ReportAnalytics("add_payment_info", new Dictionary<string, object>
        {
            { "payment_type", SelectedCard.Type?.ShortDescription ?? "card" },
            { "platform", DeviceInfo.Platform.ToString() },
            { "screen_name", ScreenName },
            { "value", Total },
            { "currency", "MXN" },
        });

        await MainThread.InvokeOnMainThreadAsync(() =>
            NavigationService.GoTo(PageType.CvvRequest, new CvvRequestParameters { Request = request }));
    });
}
