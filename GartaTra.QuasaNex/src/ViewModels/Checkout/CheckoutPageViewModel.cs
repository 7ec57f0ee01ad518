/*
 * Backs the checkout page by mirroring the shared shopping cart, resolved once through
 * DependencyService, into the bound Items collection and Total. Both are refreshed each time the
 * page is shown. Removing an item updates the cart, reports a remove_item analytics event and
 * recomputes the total. Choosing a payment method reports one analytics entry per cart line and
 * then opens the available payment methods page. The pawn-section command returns to the pawns
 * tab.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Extensions;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Services.Contracts;
using SimpleToolkit.SimpleShell;
using System.Collections.ObjectModel;

namespace GartaTra.QuasaNex.ViewModels.Checkout
{
    public partial class CheckoutPageViewModel(
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : BasePageViewModel(alertService, loadingService, navigationService), ICheckoutPageViewModel
    {
        [ObservableProperty]
        private decimal _total = 0;

        [ObservableProperty]
        private ObservableCollection<ShoppingCarTuple> _items = new ObservableCollection<ShoppingCarTuple>();

        /// <summary>
        /// Resolved when the view model is constructed. Because of the null-forgiving operator, an
        /// unregistered service surfaces only as a null reference on first use.
        /// </summary>
        private readonly IShoppingCar _shoppingCar = DependencyService.Get<IShoppingCar>()!;

        [RelayCommand]
        private async Task RemoveFromShoppingCar(ShoppingCarTuple item) =>
            await ExecuteTaskSafely(() =>
            {
                // Entries are removed by ticket folio, so the event below still reads its values
                // from the passed tuple rather than from the cart.
                _shoppingCar.RemoveTicketSelection(item.Item1.Folio);

                ReportAnalytics("remove_item", new Dictionary<string, object>
                {

                    { "payment_option", item.Item2.Type },
                    { "platform", DeviceInfo.Platform.ToString() },
                    { "screen_name", ScreenName },
                    { "pawn_ticket_number", item.Item1.Folio },
                    { "item_list_name", item.Item1.Description.Length > 100 ? item.Item1.Description.Substring(0, 100) : item.Item1.Description},
                    { "price", item.Item2.Amount },
                });

                RefreshTotal();
            }, true, false, false);

        private void RefreshTotal() => Total = _shoppingCar.Total;

        [RelayCommand]
        private Task GoToPawnSection() =>
            ExecuteTaskSafely(async () =>
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    if (NavigationService is not null)
                    {
                        // Pops the checkout page first, then jumps with an absolute route to the
                        // pawns tab filtered by the description of TypeFilters.Valid.
                        await NavigationService.GoBack();
                        await SimpleShell.Current.GoToAsync("///Main/PawnsTab/" + TypeFilters.Valid.GetDescription());
                    }
                });
            }, true, false, true);

        [RelayCommand]
        private async Task SelectPaymentMethod() =>
            await ExecuteTaskSafely(async () =>
            {   

                // An empty cart does nothing: no analytics are sent and no navigation happens.
                if (_shoppingCar.ShopList.Count == 0) return;

                List<Dictionary<string, object>> items = [];


                foreach (var tupla in _shoppingCar.ShopList)
                {


                 // Every entry repeats the same cart Total under total_shipping.
                 items.Add(new Dictionary<string, object>{
                    {"payment_option",$"{tupla.Item1.Type}" },
                    { "platform", DeviceInfo.Platform.ToString() },
                    { "screen_name", ScreenName },
                    { "pawn_ticket_number", tupla.Item1.Folio },
                    { "item_list_name", "Boletas en Caja"},
                    { "price", tupla.Item2.Amount },
                    { "total_shipping", Total},
                });
                }
                IDictionary<string, object>[] itemArray = [.. items];
    
                ReportAnalytics("choose_payment_method", "items", itemArray);

                if (NavigationService is not null)
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        await NavigationService.GoTo(PageType.AvailablePaymentMethods, null);
                    });
            }, true, true, true);

        /// <summary>
        /// Sent as screen_name in every analytics payload built here.
        /// </summary>
        public override string ScreenName => "CAJA";

        public override void OnNavigatedTo()
		{			
			// Marshalled to the main thread because Items and Total raise change notifications for
			// the UI.
			MainThread.BeginInvokeOnMainThread(() => 
			 {
				 RefreshTotal();
				 Items = _shoppingCar.ShopList;
			 });
		}
	}
}
