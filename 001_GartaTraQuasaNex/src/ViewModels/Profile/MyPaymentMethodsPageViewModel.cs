using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Modals;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Profile;
using GartaTra.Legacy.Models.GartaTraFase2;
using GartaTra.Legacy.UseCases.Contracts;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.ViewModels.Checkout;
using GartaTra.QuasaNex.Views.Profile.Modals;

namespace GartaTra.QuasaNex.ViewModels.Profile;

/// <summary>
/// My payment methods: the customer's saved cards; in delete mode each one can be removed after
/// confirming.
/// </summary>
public partial class MyPaymentMethodsPageViewModel : ListPageViewModel<CardDetailGartaTraFase2>, IMyPaymentMethodsPageViewModel
{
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
        return (success, PaymentMethodPageViewModel.SetCardsState(cards ?? []), errorMessage);
    }

    [RelayCommand]
    private Task EditPaymentMethods()
    {
        IsDelete = !IsDelete;
        return Task.CompletedTask;
    }

    [RelayCommand]
    private Task DeletePaymentMethod(CardDetailGartaTraFase2 card) => card is null
        ? Task.CompletedTask
        : MainThread.InvokeOnMainThreadAsync(() =>
            NavigationService.ShowPopup(new ConfirmDeleteCardModal(card) { ConfirmCompleted = ConfirmDelete }));

    /// <summary>
    /// The modal's cancel also answers Confirm, but with no card.
    /// </summary>
    private Task ConfirmDelete(ResultConfirm result, CardDetailGartaTraFase2 card) => card is null
        ? Task.CompletedTask
        : ExecuteTaskSafely(async () =>
        {
            var (deleted, errorMessage) = await DependencyService.Get<IPaymentCardUseCases>().DeleteCard(card.IdOpenpay);
            if (!deleted)
            {
                HandleAlertError(errorMessage ?? AppResources.GenericAlertMessage);
                return;
            }

            IsDelete = false;
            await Load();
        });
}
