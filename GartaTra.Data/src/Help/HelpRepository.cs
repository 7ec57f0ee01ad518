/*
 * Holds the WordPress API client passed to its constructor and exposes it as a settable property
 * for the help source.
 */
using GartaTra.Domain.Interfaces.Network.WordPress;
using GartaTra.Domain.Interfaces.Sources;

namespace GartaTra.Data.Help
{
    public class HelpRepository : IHelpSource
    {
        public IWordPressApi WordPressApi { get; set; }

        public HelpRepository(IWordPressApi wordPressApi)
        {
            WordPressApi = wordPressApi;
        }
    }
}
