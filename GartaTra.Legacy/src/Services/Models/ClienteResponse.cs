using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    /// <summary>
    /// Client record looked up by e-mail (GetUserData): the Monte card number and the mobile phone
    /// that recovery codes go to.
    /// </summary>
    public class ClienteResponse
    {
        [JsonProperty("cliente")]
        public ClienteDatos Cliente { get; set; }
    }

    public class ClienteDatos
    {
        [JsonProperty("tarjetaMonte")]
        public string TarjetaMonte { get; set; }

        [JsonProperty("telefonoCelular")]
        public string TelefonoCelular { get; set; }
    }
}
