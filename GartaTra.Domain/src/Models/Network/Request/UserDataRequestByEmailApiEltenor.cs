using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Request
{
    /// <summary>
    /// Looks a client up by the e-mail they sign in with.
    /// </summary>
    public class UserDataRequestByEmailApiEltenor(string email)
    {
        [JsonProperty("correo")]
        public string Email { get; set; } = email;
    }
}
