namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// Coin ranges (families) or coin types catalog page.
    /// </summary>
    public class CoinCatalogRange : BaseCatalogModel
    {
    }
}
