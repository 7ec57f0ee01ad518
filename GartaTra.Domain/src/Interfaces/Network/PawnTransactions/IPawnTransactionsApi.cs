using GartaTra.Domain.Models.Network.Response;
using Refit;

namespace GartaTra.Domain.Interfaces.Network.PawnTransactions
{
    /// <summary>
    /// A client's payment transactions and a pawn's detail and PDFs; each call returns the
    /// response or the error.
    /// </summary>
    public interface IPawnTransactionsApi
    {
        /// <summary>
        /// The client's transactions holding the given operation ids.
        /// </summary>
        Task<(PawnMovementsResponse, ErrorResponseApiEltenor)> GetPawnMovements(string idClient, int[] operations);

        Task<(PawnsDetailResponse, ErrorResponseApiEltenor)> GetPawnsDetail(string[] folios);

        Task<(PdfVoucherResponse, ErrorResponseApiEltenor)> GetPdfVoucher(string idPawn, string idTransaction);

        Task<(PdfStatementResponse, ErrorResponseApiEltenor)> GetPdfStatement(string idPawn, string idClient);
    }

    /// <summary>
    /// The raw Refit calls behind IPawnTransactionsApi; the responses are returned unparsed.
    /// Array query values repeat their key (operaciones=8&amp;operaciones=148).
    /// </summary>
    public interface IPawnTransactionsApiDefinitions
    {
        [Get("/pawn-transactions/v1/clients/{idClient}/movements")]
        Task<HttpResponseMessage> GetPawnMovements(string idClient, [Query(CollectionFormat.Multi)] int[] operaciones);

        [Get("/pawn-transactions/v1/pawns")]
        Task<HttpResponseMessage> GetPawnsDetail([Query(CollectionFormat.Multi)] string[] folios);

        [Get("/pawn-transactions/v1/pawns/{idPawn}/vouchers/{idTransaction}")]
        Task<HttpResponseMessage> GetPdfVoucher(string idPawn, string idTransaction);

        [Get("/pawn-transactions/v1/pawns/{idPawn}/statement")]
        Task<HttpResponseMessage> GetPdfStatement(string idPawn, [AliasAs("idCliente")] string idClient);
    }
}
