/*
 * Deserialization shapes for a charge returned by the OpenPay payment API, mapped with
 * Newtonsoft.Json attributes from the snake_case keys of the response. ChargeOpenPay is the root
 * object and holds a nested Card, Fee and PaymentMethod, each filled in the same pass from its own
 * sub-object. No type carries logic. A key absent from the JSON leaves its property at the C#
 * default: null for strings and objects, and false, 0 or DateTimeOffset.MinValue for value types.
 */
using System;
using System.Net.NetworkInformation;
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.OpenPay
{
    public class ChargeOpenPay
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("authorization")]
        public string Authorization { get; set; }

        [JsonProperty("operation_type")]
        public string OperationType { get; set; }

        [JsonProperty("transaction_type")]
        public string TransactionType { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("conciliated")]
        public bool Conciliated { get; set; }

        [JsonProperty("creation_date")]
        public DateTimeOffset CreationDate { get; set; }

        [JsonProperty("operation_date")]
        public DateTimeOffset OperationDate { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Typed as object so any JSON value fits here: null, a plain string or number, or a
        /// Json.NET token for a nested object. Callers have to check its runtime type before
        /// reading it.
        /// </summary>
        [JsonProperty("error_message")]
        public object ErrorMessage { get; set; }

        [JsonProperty("order_id")]
        public string OrderId { get; set; }

        /// <summary>
        /// Nested card sub-object, read into the Card class below.
        /// </summary>
        [JsonProperty("card")]
        public Card Card { get; set; }

        [JsonProperty("customer_id")]
        public string CustomerId { get; set; }

        [JsonProperty("amount")]
        public long Amount { get; set; }

        [JsonProperty("fee")]
        public Fee Fee { get; set; }

        [JsonProperty("payment_method")]
        public PaymentMethod PaymentMethod { get; set; }

        [JsonProperty("currency")]
        public string Currency { get; set; }

        [JsonProperty("method")]
        public string Method { get; set; }
    }

    public class Card
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("brand")]
        public string Brand { get; set; }

        [JsonProperty("address")]
        public object Address { get; set; }

        [JsonProperty("card_number")]
        public string CardNumber { get; set; }

        [JsonProperty("holder_name")]
        public string HolderName { get; set; }

        [JsonProperty("expiration_year")]
        public string ExpirationYear { get; set; }

        /// <summary>
        /// Expiration fields are strings, so a month such as "07" keeps the leading zero that an
        /// int would drop.
        /// </summary>
        [JsonProperty("expiration_month")]
        public string ExpirationMonth { get; set; }

        [JsonProperty("allows_charges")]
        public bool AllowsCharges { get; set; }

        [JsonProperty("allows_payouts")]
        public bool AllowsPayouts { get; set; }

        /// <summary>
        /// A non-nullable DateTimeOffset, unlike the nullable DateTime on ResponseAddCardOpenPay,
        /// so a JSON null here fails deserialization instead of yielding null.
        /// </summary>
        [JsonProperty("creation_date")]
        public DateTimeOffset CreationDate { get; set; }

        [JsonProperty("bank_name")]
        public string BankName { get; set; }

        [JsonProperty("bank_code")]
        public string BankCode { get; set; }

        [JsonProperty("customer_id")]
        public string CustomerId { get; set; }
    }

    public class Fee
    {
        [JsonProperty("amount")]
        public double Amount { get; set; }

        [JsonProperty("tax")]
        public double Tax { get; set; }

        [JsonProperty("currency")]
        public string Currency { get; set; }
    }

    public class PaymentMethod
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Json.NET converts the url string to a Uri while reading.
        /// </summary>
        [JsonProperty("url")]
        public Uri Url { get; set; }
    }
}
