/*
 * Holds SHOPPINGCAR_STORAGE_KEY, the key name used for locally stored items.
 */
namespace GartaTra.Legacy.Enums
{
    internal static class LocalStorageKey
    {
        public const string SHOPPINGCAR_STORAGE_KEY = "ShoppingCarItems";
    }
}
