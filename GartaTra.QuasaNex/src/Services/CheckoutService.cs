/*
 * Keeps the pawns that have a checked operation, totals their checked amounts, and hands the
 * selection to a shopping cart before navigating to checkout. UpdateCheckout adjusts a single pawn
 * and broadcasts the total through WeakReferenceMessenger. UpdateTotal rebuilds the list from a
 * whole collection and raises TotalUpdated instead, and CleanCheckout empties the list and
 * broadcasts zero. AddToCashAsync reads the list these calls build, so one of them must run first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Models.Messaging;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Services.Contracts;

namespace GartaTra.QuasaNex.Services;

public class CheckoutService : ICheckoutService
{
  private readonly INavigationService _navigationService;
  private readonly List<PartidasModel> itemsWhitAmountsToPay = [];
  private readonly IFirebaseAnalyticsService _analytics = DependencyService.Get<IFirebaseAnalyticsService>();
  private readonly IShoppingCar _shoppingCar = DependencyService.Get<IShoppingCar>();

  public decimal Total { get; set; }

  public event EventHandler<decimal> TotalUpdated;

  public CheckoutService(INavigationService navigationService) => _navigationService = navigationService;

  public void UpdateCheckout(PartidasModel pawn)
  {
    // Any entry with the same Folio is removed first, so updating a pawn replaces it rather than
    // adding a duplicate.
    var item = itemsWhitAmountsToPay.Find(x => x.Folio == pawn.Folio);

    if (item is not null)
    {
      _ = itemsWhitAmountsToPay.Remove(item);
    }

    if (pawn.AvailableOperations.Find(f => f.IsChecked) is not null)
    {
      itemsWhitAmountsToPay.Add(pawn);
    }

    // The total is rebuilt from scratch over every listed pawn, counting only the first checked
    // operation of each (the break below). For example, with operations 100 unchecked, 250 checked
    // and 300 checked, only 250 is added.
    Total = decimal.Zero;
    foreach (var partida in itemsWhitAmountsToPay)
    {
      foreach (var currentOperation in partida.AvailableOperations)
      {
        if (currentOperation.IsChecked)
        {
          // An over-limit amount on an amount payment (type 116) stops the update here, so no
          // total message is sent.
          if (currentOperation.Amount > currentOperation.MaxAmount && currentOperation.IsAmountPayment)
          {
            return;
          }

          Total += currentOperation.Amount;
          break;
        }
      }
    }
    
    WeakReferenceMessenger.Default.Send(new SendTotalCheckout(Total));
  }

  public void CleanCheckout()
  {
    itemsWhitAmountsToPay.Clear();
    Total = decimal.Zero;
    WeakReferenceMessenger.Default.Send(new SendTotalCheckout(Total));
  }

  public void UpdateTotal(ObservableCollection<PartidasModel> accountItems)
  {
    Total = decimal.Zero;
    itemsWhitAmountsToPay.Clear();

    foreach (var item in accountItems)
    {
      foreach (var operation in item.AvailableOperations)
      {
        if (operation.IsChecked)
        {
          if (operation.Amount > operation.MaxAmount && operation.IsAmountPayment)
          {
            // Returning here leaves TotalUpdated unraised.
            return;
          }

          Total += operation.Amount;
          // A pawn is added at most once, because the break ends its operation loop.
          itemsWhitAmountsToPay.Add(item);
          break;
        }
      }
    }

    TotalUpdated?.Invoke(this, Total);
  }

  public async Task AddToCashAsync(TypeFilters type)
  {
    var itemsToAnalytics = new List<Dictionary<string, object>>();

    foreach (var partida in itemsWhitAmountsToPay)
    {
      foreach (var operation in partida.AvailableOperations)
      {
        // Checked operations with a zero amount are skipped. Unlike the totals, every checked
        // operation of a pawn goes to the cart, not just the first one.
        if (operation.IsChecked && operation.Amount > decimal.Zero)
        {
            // The "value" entry carries the overall Total on every item, while "price" holds that
            // operation's own amount.
            var parameters = new Dictionary<string, object> {
              { "payment_option", operation.Type },
              { "platform",      Microsoft.Maui.Devices.DeviceInfo.Platform.ToString()},
              { "screen_name",   "MIS_EMPENOS" },
              { "pawn_ticket_number",     partida.Folio },
              { "item_list_name", $"Boletas {type}" },
              { "value",          Total },
              { "currency",      "MXN" },
              { "price",    operation.Amount }
            };

            itemsToAnalytics.Add(parameters);

            _shoppingCar.Add(partida, operation);
        }
      }
    }

    // All selected items are logged together as one event.
    _analytics.LogEvent("pay_for_items", "items", [.. itemsToAnalytics]);

    // Navigation is run on the main thread.
    await MainThread.InvokeOnMainThreadAsync(async () =>
    {
      await _navigationService.GoTo(PageType.Checkout);
    });
  }
}
