/*
 * Reply to an email send request: mensaje carries the id given to the sent message, and info
 * carries a code, status and message describing the outcome.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.Originacion
{
    public class ElectronicsEmailResponse
    {
        [JsonProperty("mensaje")]
        public MessageProperty Mensaje { get; set; }

        [JsonProperty("info")]
        public InfoProperty Info { get; set; }
    }

    public class MessageProperty
    {
        [JsonProperty("messageId")]
        public string MessageId { get; set; }
    }

    public class InfoProperty
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
