/*
 * Exposes the same read-only WordPress client as the advices source.
 */
using GartaTra.Domain.Interfaces.Network.WordPress;

namespace GartaTra.Domain.Interfaces.Sources
{
    public interface IHelpSource
    {
        IWordPressApi WordPressApi { get; }
    }
}
