using GartaTra.Domain.Interfaces.Network.PawnTransactions;
using GartaTra.Domain.Interfaces.Sources;

namespace GartaTra.Data.PawnTransactions
{
    /// <summary>
    /// Pawn transactions source; holds the pawn transactions API it is given.
    /// </summary>
    public class PawnTransactionsRepository : IPawnTransactionsSource
    {
        public IPawnTransactionsApi PawnTransactionsApi { get; set; }

        public PawnTransactionsRepository(IPawnTransactionsApi pawnTransactionsApi)
        {
            PawnTransactionsApi = pawnTransactionsApi;
        }
    }
}
