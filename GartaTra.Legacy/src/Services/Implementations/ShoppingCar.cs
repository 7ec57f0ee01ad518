using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Messaging;
using GartaTra.Domain.Models.Messaging;
using GartaTra.Legacy.Enums;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Services.Contracts;
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Implementations;

/// <summary>
/// The cart of pawn operations chosen for payment, one entry per ticket (Folio). It is kept in
/// Preferences under LocalStorageKey.SHOPPINGCAR_STORAGE_KEY, each entry as the pawn's stored
/// copy holding only the chosen operation, and read back when the cart is created.
/// </summary>
public class ShoppingCar : IShoppingCar
{
    public delegate void OnShopListChangedDelegate(int itemsCount);

    public event OnShopListChangedDelegate OnShopListChanged;
    public event EventHandler<string>? OnTicketRemoved;

    public ObservableCollection<ShoppingCarTuple> ShopList { get; } = new();

    public int ItemLimit => 10;
    public bool LimitReached => ShopList.Count >= ItemLimit;
    public decimal Total => ShopList.Sum(item => item.Item2.Amount);

    public ShoppingCar()
    {
        var stored = Microsoft.Maui.Storage.Preferences.Get(LocalStorageKey.SHOPPINGCAR_STORAGE_KEY, null);
        if (string.IsNullOrEmpty(stored))
            return;

        // A stored cart that no longer reads is dropped; the cart then starts empty.
        try
        {
            foreach (var pawn in JsonConvert.DeserializeObject<List<PatidaPersistence>>(stored).Select(item => new PartidasModel(item)))
                if (pawn.AvailableOperations?.FirstOrDefault() is { } operation)
                    ShopList.Add(new ShoppingCarTuple(pawn, operation));
        }
        catch (JsonException)
        {
            ShopList.Clear();
        }
    }

    public bool IsInShoppingCar(PartidasModel item) => ShopList.Any(entry => entry.Item1.Folio == item.Folio);

    /// <summary>
    /// A ticket already in the cart is replaced by this operation.
    /// </summary>
    public void Add(PartidasModel item, Operation operation)
    {
        foreach (var entry in ShopList.Where(entry => entry.Item1.Folio == item.Folio).ToList())
            ShopList.Remove(entry);

        ShopList.Add(new ShoppingCarTuple(item, operation));
        Changed();
    }

    public bool Remove(string id)
    {
        var entries = ShopList.Where(entry => entry.Item1.Folio == id).ToList();
        foreach (var entry in entries)
            ShopList.Remove(entry);

        if (entries.Count > 0)
            Changed();
        return entries.Count > 0;
    }

    /// <summary>
    /// Also unchecks the removed operation and tells OnTicketRemoved listeners the Folio.
    /// </summary>
    public bool RemoveTicketSelection(string id)
    {
        foreach (var entry in ShopList.Where(entry => entry.Item1.Folio == id))
            entry.Item2.IsChecked = false;

        if (!Remove(id))
            return false;

        OnTicketRemoved?.Invoke(this, id);
        return true;
    }

    public void CleanCart()
    {
        ShopList.Clear();
        Changed();
    }

    private void Changed()
    {
        var stored = ShopList.Select(entry =>
        {
            var operation = entry.Item2;
            var pawn = new PatidaPersistence(entry.Item1);
            pawn.AvailableOperations =
            [
                new OperationAvialablePersistence
                {
                    Folio = operation.Folio,
                    Type = operation.Type,
                    OperationName = operation.Name,
                    Amount = operation.Amount,
                    TypeId = operation.TypeId,
                    IsLoaded = operation.IsLoaded,
                    IsLastOperation = operation.IsLastOperation
                }
            ];
            return pawn;
        });
        Microsoft.Maui.Storage.Preferences.Set(LocalStorageKey.SHOPPINGCAR_STORAGE_KEY, JsonConvert.SerializeObject(stored));
        OnShopListChanged?.Invoke(ShopList.Count);
        // The toolbars' cart badges count what the cart holds.
        WeakReferenceMessenger.Default.Send(new SendTotalCheckoutItems(ShopList.Count));
    }
}
