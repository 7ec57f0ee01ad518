/*
 * Holds the WordPress API client passed to its constructor and exposes it as a settable property
 * for the advices source.
 */
using GartaTra.Domain.Interfaces.Network.WordPress;
using GartaTra.Domain.Interfaces.Sources;

namespace GartaTra.Data.Advices
{
    public class AdvicesRepository : IAdvicesSource
    {
        public IWordPressApi WordPressApi { get; set; }

        public AdvicesRepository(IWordPressApi wordPressApi)
        {
            WordPressApi = wordPressApi;
        }
    }
}
