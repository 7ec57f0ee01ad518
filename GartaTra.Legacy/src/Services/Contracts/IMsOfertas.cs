/*
 * Refit contract that posts a SolicitudCertificado with per-call headers to the certificates route
 * and returns the raw HTTP response.
 */
using GartaTra.Legacy.Services.Models;
using Refit;
using System.Net.Http;

namespace GartaTra.Legacy.Services.Contracts
{
    public interface IMsOfertas
    {
        [Post("/api/productos/v1.0.0/certificados")]
        Task<HttpResponseMessage> GenerarCertificadoNoExhibicion([HeaderCollection] IDictionary<string, string> headers,
            SolicitudCertificado request);

    }
}
