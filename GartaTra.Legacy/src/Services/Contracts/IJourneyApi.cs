/*
 * Refit contract for customer journey steps and for clearing a client's session cache. Every
 * method takes a per-call header collection first and returns the raw HTTP response.
 */
using GartaTra.Legacy.Services.Models;
using GartaTra.Legacy.Services.Models.Originacion;
using Refit;
using System.Net.Http;

namespace GartaTra.Legacy.Services.Contracts
{
    public interface IJourneyApi
    {

        [Post("/api/journey/v1/customer/journey/next")]
        Task<HttpResponseMessage> JornadaNext([HeaderCollection] IDictionary<string, string> headers,
            NextRequest jornadaRequest);

        /// <summary>
        /// Posts to the same next route as JornadaNext; only the body type differs.
        /// </summary>
        [Post("/api/journey/v1/customer/journey/next")]
        Task<HttpResponseMessage> CreateJourney([HeaderCollection] IDictionary<string, string> headers,
            CreateJourney jornadaRequest);
        
        [Post("/api/journey/v1/customer/journey/jump")]
        Task<HttpResponseMessage> JornadaJump([HeaderCollection] IDictionary<string, string> headers,
            CreateJumpJourneyRequest jornadaRequest);

        /// <summary>
        /// Sends a DELETE to the riesgos cache route for one client, passing fecha as a string in
        /// the query.
        /// </summary>
        [Delete("/api/riesgos/v1/cache/{idCliente}?fecha={fecha}")]
        Task<HttpResponseMessage> CloseSession([HeaderCollection] IDictionary<string, string> headers,
            string idCliente,string fecha);
    }
}
