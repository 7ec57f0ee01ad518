/*
 * Refit contract for looking up a payment's status by operation number, with a JSON content type
 * header sent on every call.
 */
using Refit;
using System.Net.Http;

namespace GartaTra.Legacy.Services.Contracts
{
    [Headers("Content-Type: application/json;charset=utf-8")]
    public interface IMsConsultaPagos
    {

        /// <summary>
        /// Proveedor fills the first path segment and takes its declared default when omitted, even
        /// though it is the last parameter.
        /// </summary>
        [Get("/api/pagos/v1/prendario/consulta/aplicacion/{Proveedor}/{NoOperacion}")]
        Task<HttpResponseMessage> ConsultaPago([HeaderCollection] IDictionary<string, string> headers, string NoOperacion, string Proveedor = "OPENPAY");

    }
}
