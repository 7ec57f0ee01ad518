/*
 * Exposes a read-only WordPress client; PromotionsRepository implements it with a settable
 * property.
 */
using GartaTra.Domain.Interfaces.Network.WordPress;

namespace GartaTra.Domain.Interfaces.Sources
{
    public interface IPromotionsSource
    {
        IWordPressApi WordPressApi { get; }
    }
}
