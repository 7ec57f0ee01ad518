/*
 * Defines a shopping cart holding ShopList entries, with a Total, an item limit and a LimitReached
 * flag. It raises events when the list changes or a ticket is removed.
 */
using GartaTra.Legacy.Models;
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace GartaTra.Legacy.Services.Contracts;

public interface IShoppingCar
{
    decimal Total { get; }
    bool LimitReached { get; }
    int ItemLimit { get; }
    ObservableCollection<ShoppingCarTuple> ShopList { get; }
    bool IsInShoppingCar(PartidasModel item);
    void Add(PartidasModel item, Operation operation);
    bool Remove(string id);
    bool RemoveTicketSelection(string id);
    event Implementations.ShoppingCar.OnShopListChangedDelegate OnShopListChanged;
    event EventHandler<string>? OnTicketRemoved;
    void CleanCart();
}
