/*
 * Lists the customer's saved cards and switches a delete mode on and off. Cards come from the
 * payment card use cases, resolved through DependencyService, and
 * PaymentMethodPageViewModel.SetCardsState sets their display state. Deleting goes through the
 * base class's ConfirmDeleteCard; the follow-up passed to it leaves delete mode and reloads the
 * list.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Profile;
using GartaTra.Legacy.Models.GartaTraFase2;
using GartaTra.Legacy.UseCases.Contracts;
using GartaTra.QuasaNex.ViewModels.Checkout;

namespace GartaTra.QuasaNex.ViewModels.Profile;

/// <summary>
/// My payment methods: the customer's saved cards; in delete mode each one can be removed after
/// confirming.
/// </summary>
public partial class MyPaymentMethodsPageViewModel : ListPageViewModel<CardDetailGartaTraFase2>, IMyPaymentMethodsPageViewModel
{
    /// <summary>
    /// True while cards show their remove action; EditPaymentMethods flips it and the delete
    /// follow-up clears it.
    /// </summary>
    [ObservableProperty]
    private bool _isDelete;

    public override string ScreenName => "METODOS_DE_PAGO";

    public MyPaymentMethodsPageViewModel(IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
    }

    public override void OnNavigatedTo()
    {
        Load();
        ReportAnalyticsTappedTab();
    }

    protected override async Task<(bool Success, IEnumerable<CardDetailGartaTraFase2> Items, string ErrorMessage)> GetItems()
    {
        var (success, cards, errorMessage) = await DependencyService.Get<IPaymentCardUseCases>().GetCards();
        // A null card list is replaced with an empty one before the state pass, so the page gets
        // an empty list instead of a null.
        return (success, PaymentMethodPageViewModel.SetCardsState(cards ?? []), errorMessage);
    }

    [RelayCommand]
    private Task EditPaymentMethods()
    {
        IsDelete = !IsDelete;
        return Task.CompletedTask;
    }

    [RelayCommand]
    private Task DeletePaymentMethod(CardDetailGartaTraFase2 card) => ConfirmDeleteCard(card, () =>
    {
        IsDelete = false;
        return Load();
    });
}
