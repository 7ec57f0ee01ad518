/*
 * Shape of the card object returned after adding a card through OpenPay, mapped from snake_case
 * JSON keys with Newtonsoft.Json. It mirrors the Card type in ChargeOpenPay, but it also carries
 * cvv2 and has a nullable creation date.
 */
using Newtonsoft.Json;
using System;

namespace GartaTra.Legacy.Services.Models.OpenPay
{
    public class ResponseAddCardOpenPay
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("card_number")]
        public string CardNumber { get; set; }

        [JsonProperty("holder_name")]
        public string HolderName { get; set; }

        [JsonProperty("expiration_year")]
        public string ExpirationYear { get; set; }

        [JsonProperty("expiration_month")]
        public string  ExpirationMonth {  get; set; }

        [JsonProperty("allows_charges")]
        public bool AllowsCharges {  get; set; }

        [JsonProperty("allows_payouts")]
        public bool AllowsPayouts { get; set; }

        /// <summary>
        /// Nullable, so an absent or null creation_date leaves it null instead of
        /// DateTime.MinValue, and callers must check HasValue.
        /// </summary>
        [JsonProperty("creation_date")]
        public DateTime? CreationDate {  get; set; }

        [JsonProperty("bank_name")]
        public string BankName { get; set; }

        [JsonProperty("bank_code")]
        public string BankCode {  get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("brand")]
        public string Brand { get; set; }

        [JsonProperty("cvv2")]
        public string Cvv { get; set; }



    }
}
