/*
 * Declares a Refit client that posts an ElectronicsSimulatorEmail body, with caller-supplied
 * headers, to the messaging endpoint and returns the raw response.
 */
using GartaTra.Legacy.Services.Models.Originacion;
using Refit;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace GartaTra.Legacy.Services.Contracts;


public interface IEltenorApiComunicacion
{
    [Post("/api/comunicacion/v1/solicitud/mensaje")]
    Task<HttpResponseMessage> SendEmail([HeaderCollection] IDictionary<string, string> headers, ElectronicsSimulatorEmail request);

}
