/*
 * Holds the card data for an Openpay tokenize call, written by Newtonsoft under the snake_case
 * keys from JsonProperty. Every field is a string, so the expiration month and year go out exactly
 * as set, keeping a leading zero such as 07.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.OpenPay
{
    public class RequestTokenizeCardOpenPay
    {
        [JsonProperty("card_number")]
        public string CardNumber { get; set; }

        [JsonProperty("holder_name")]
        public string HolderName { get; set; }

        [JsonProperty("expiration_year")]
        public string ExpirationYear { get; set; }

        [JsonProperty("expiration_month")]
        public string ExpirationMonth { get; set; }

        [JsonProperty("cvv2")]
        public string Cvv2 { get; set; }
    }
}
