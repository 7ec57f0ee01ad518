using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Request
{
    /// <summary>
    /// Looks a client up by client number.
    /// </summary>
    public class UserDataRequestByIdClientApiEltenor(string idClient)
    {
        [JsonProperty("idCliente")]
        public string IdClient { get; set; } = idClient;
    }
}
