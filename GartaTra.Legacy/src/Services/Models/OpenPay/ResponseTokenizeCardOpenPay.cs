/*
 * Holds the tokenization result, with Newtonsoft filling Id and the nested Card from the id and
 * card keys.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.OpenPay
{
    public class ResponseTokenizeCardOpenPay
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("card")]
        public CardTokenize Card { get; set; }
    }

    /// <summary>
    /// Repeats the request's card fields without cvv2 and adds brand, with card_number bound as the
    /// response returns it.
    /// </summary>
    public class CardTokenize
    {
        [JsonProperty("card_number")]
        public string CardNumber { get; set; }

        [JsonProperty("holder_name")]
        public string HolderName { get; set; }

        [JsonProperty("expiration_year")]
        public string ExpirationYear { get; set; }

        [JsonProperty("expiration_month")]
        public string ExpirationMonth { get; set; }

        [JsonProperty("brand")]
        public string Brand { get; set; }
    }
}
