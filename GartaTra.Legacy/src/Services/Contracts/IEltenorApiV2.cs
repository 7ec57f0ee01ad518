using Refit;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace GartaTra.Legacy.Services.Contracts;

/// <summary>
/// The payload is a loose dictionary, so its keys are not checked at compile time and must match
/// what the server expects.
/// </summary>
public interface IEltenorApiV2
{
    /// <summary>
    /// Registra el Token de notificación.
    /// -----
    /// Este API registra o actualiza el token de notificación de Google o Apple con el número de cliente.
    /// </summary>
    [Post("/api/cuentaDigital/v1/token/establecerClienteGartaTra")]
    Task<HttpResponseMessage> TokenRegistration([HeaderCollection] IDictionary<string, string> headers, Dictionary<string,object> registerRequestTokent);
}
