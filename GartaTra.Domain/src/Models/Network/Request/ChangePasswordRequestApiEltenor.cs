using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Request
{
    /// <summary>
    /// Changes a user's password; UserName is the e-mail they sign in with.
    /// </summary>
    public class ChangePasswordRequestApiEltenor
    {
        [JsonProperty("usuario")]
        public string UserName { get; set; }

        [JsonProperty("contrasenaActual")]
        public string OldPassword { get; set; }

        [JsonProperty("contrasenaNueva")]
        public string NewPassword { get; set; }
    }
}
