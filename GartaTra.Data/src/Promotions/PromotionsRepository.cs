using GartaTra.Domain.Interfaces.Network.WordPress;
using GartaTra.Domain.Interfaces.Sources;

namespace GartaTra.Data.Promotions
{
    /// <summary>
    /// Promotions content source; holds the WordPress API it is given.
    /// </summary>
    public class PromotionsRepository : IPromotionsSource
    {
        public IWordPressApi WordPressApi { get; set; }

        public PromotionsRepository(IWordPressApi wordPressApi)
        {
            WordPressApi = wordPressApi;
        }
    }
}
