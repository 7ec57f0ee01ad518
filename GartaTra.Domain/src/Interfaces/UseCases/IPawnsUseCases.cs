using GartaTra.Domain.Models.Network.Response;
using GartaTra.Domain.Models.Pawns;

namespace GartaTra.Domain.Interfaces.UseCases
{
    /// <summary>
    /// A client's receipts and a pawn's movements and PDFs; each returns (success, payload, error
    /// message), the payload never null.
    /// </summary>
    public interface IPawnsUseCases
    {
        Task<(bool, List<Receipt>, string)> GetReceipts(string idClient, int[] operations);

        Task<(bool, byte[], string)> DownloadPdfVoucher(string idPawn, string idTransaction);

        Task<(bool, List<MovementPawnDetailResponse>, string)> GetMovementForPawnDetail(string idPawn);

        Task<(bool, byte[], string)> DownloadStatementPdf(string idPawn, string idClient);
    }
}
