/*
 * Wraps the pawn transactions Refit definitions so each call returns a (response, error) pair
 * instead of a raw reply. The constructor builds the Refit client over an HttpClient whose handler
 * adds a token from Auth.AuthEltenorV1.GetToken. The Definitions setter then wraps that client
 * with the retry count and timeout these overrides give. Every public method hands the unread
 * HttpResponseMessage task to ExecuteRequest.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using GartaTra.Data.Network.Utils;
using GartaTra.Domain.Interfaces.Network.PawnTransactions;
using GartaTra.Domain.Models.Network.Response;
using Refit;

namespace GartaTra.Data.Network.PawnTransactions
{
    /// <summary>
    /// Client for a client's movements and a pawn's detail and PDFs; each call returns a pair,
    /// response or error, from ExecuteRequest. Requests carry the Eltenor OAuth token.
    /// </summary>
    public class PawnTransactionsApi : BaseApi<IPawnTransactionsApiDefinitions>, IPawnTransactionsApi
    {
        protected override string UrlBase() => GartaTra.Domain.ServerUrl.Of("https://pawn-transactions.example:8089");

        /// <summary>
        /// Read by the Definitions setter; with 2, a failing call is sent at most three times.
        /// </summary>
        protected override int ValueRetryCount() => 2;

        /// <summary>
        /// In seconds, so the setter turns 60 into a one-minute limit per call.
        /// </summary>
        protected override int ValueTimeOut() => 60;

        public PawnTransactionsApi()
        {
            Definitions = RestService.For<IPawnTransactionsApiDefinitions>(
                new HttpClient(new HttpLoggingHandler(Auth.AuthEltenorV1.GetToken))
                {
                    BaseAddress = new Uri(UrlBase())
                },
                new RefitSettings(new NewtonsoftJsonContentSerializer()));
        }

        /// <summary>
        /// Each operation id becomes its own operaciones query value, so { 8, 148 } sends two; on a
        /// 2xx reply the error element stays default.
        /// </summary>
        public Task<(PawnMovementsResponse, ErrorResponseApiEltenor)> GetPawnMovements(string idClient, int[] operations)
            => ExecuteRequest<PawnMovementsResponse, ErrorResponseApiEltenor>(Definitions.GetPawnMovements(idClient, operations));

        public Task<(PawnsDetailResponse, ErrorResponseApiEltenor)> GetPawnsDetail(string[] folios)
            => ExecuteRequest<PawnsDetailResponse, ErrorResponseApiEltenor>(Definitions.GetPawnsDetail(folios));

        public Task<(PdfVoucherResponse, ErrorResponseApiEltenor)> GetPdfVoucher(string idPawn, string idTransaction)
            => ExecuteRequest<PdfVoucherResponse, ErrorResponseApiEltenor>(Definitions.GetPdfVoucher(idPawn, idTransaction));

        /// <summary>
        /// idClient travels as the idCliente query value, not in the path.
        /// </summary>
        public Task<(PdfStatementResponse, ErrorResponseApiEltenor)> GetPdfStatement(string idPawn, string idClient)
            => ExecuteRequest<PdfStatementResponse, ErrorResponseApiEltenor>(Definitions.GetPdfStatement(idPawn, idClient));
    }
}
