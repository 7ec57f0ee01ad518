/*
 * Exposes the pawn transactions client, read-only, to this source's users.
 */
using GartaTra.Domain.Interfaces.Network.PawnTransactions;

namespace GartaTra.Domain.Interfaces.Sources
{
    public interface IPawnTransactionsSource
    {
        IPawnTransactionsApi PawnTransactionsApi { get; }
    }
}
