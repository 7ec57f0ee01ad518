/*
 * Shape of an OpenPay customer record, mapping snake_case JSON keys such as last_name and
 * phone_number onto PascalCase properties with Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.OpenPay
{
    public class CustomerOpenPay
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("phone_number")]
        public string PhoneNumber { get; set; }

        [JsonProperty("external_id")]
        public string ExternalId { get; set; }

        [JsonProperty("clabe")]
        public string Clabe { get; set; }

        /// <summary>
        /// Non-nullable bool, so it reads as false when the key is absent.
        /// </summary>
        [JsonProperty("requires_account")]
        public bool RequiresAccount { get; set; }
    }
}
