/*
 * Two small request bodies: one adds a card by token id plus device session id, and the other
 * updates a card with only its cvv2 value.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.OpenPay
{
    public class RequestAddCardOpenPay
    {
        [JsonProperty("device_session_id")]
        public string DeviceSessionId { get; set; }

        [JsonProperty("token_id")]
        public string TokenId { get; set; }
    }

    public class CardOpenPayUpdate
    {
        [JsonProperty("cvv2")]
        public string Cvv { get; set; }
    }
}
