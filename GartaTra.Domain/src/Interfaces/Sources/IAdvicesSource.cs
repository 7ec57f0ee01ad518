/*
 * Exposes a read-only WordPress client to users of this source.
 */
using GartaTra.Domain.Interfaces.Network.WordPress;

namespace GartaTra.Domain.Interfaces.Sources
{
    public interface IAdvicesSource
    {
        IWordPressApi WordPressApi { get; }
    }
}
