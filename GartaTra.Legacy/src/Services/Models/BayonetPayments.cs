/*
 * Request body written with the snake_case keys set by JsonProperty. It holds consumer, cardholder
 * and card fields, the amount and currency, a fingerprint token, the payment method, gateway and
 * channel, a products array and a coupon. Two properties use names that differ from their keys:
 * Partida is written as products and Cupon as coupon.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class BayonetPayments
    {
        [JsonProperty("api_key")]
        public string ApiKey { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("consumer_name")]
        public string ConsumerName { get; set; }

        /// <summary>
        /// Int, so it serializes as a JSON number rather than a string, and an unset value is sent
        /// as 0.
        /// </summary>
        [JsonProperty("consumer_internal_id")]
        public int ConsumerInternalId { get; set; }

        [JsonProperty("cardholder_name")]
        public string CardholderName { get; set; }

        [JsonProperty("telephone")]
        public string Telephone { get; set; }

        [JsonProperty("card_bin")]
        public string CardBin { get; set; }

        [JsonProperty("card_last_4")]
        public string CardLast4 { get; set; }

        [JsonProperty("card_number")]
        public string CardNumber { get; set; }

        [JsonProperty("card_hash")]
        public string CardHash { get; set; }

        /// <summary>
        /// Decimal, written as a JSON number; nothing here rounds it or ties it to CurrencyCode.
        /// </summary>
        [JsonProperty("transaction_amount")]
        public decimal TransactionAmount { get; set; }

        [JsonProperty("currency_code")]
        public string CurrencyCode { get; set; }

        [JsonProperty("expedited_shipping")]
        public bool ExpeditedShipping { get; set; }

        [JsonProperty("bayonet_fingerprint_token")]
        public string BayonetFingerprintToken { get; set; }

        [JsonProperty("payment_method")]
        public string PaymentMethod { get; set; }

        [JsonProperty("payment_gateway")]
        public string PaymentGateway { get; set; }

        [JsonProperty("channel")]
        public string Channel { get; set; }

        [JsonProperty("products")]
        public PartidaBayonet[] Partida { get; set; }

        [JsonProperty("coupon")]
        public string Cupon { get; set; }
    }
}
