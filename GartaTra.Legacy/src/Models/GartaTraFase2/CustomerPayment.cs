/*
 * Holder data nested under cliente in the card JSON: a creation date, a customer id and the
 * holder's name.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.GartaTraFase2
{
    public class CustomerPayment
    {
        [JsonProperty("fechaAlta")]
        public DateTime? CreationDate { get; set; }

        [JsonProperty("idCliente")]
        public string CustomerId { get; set; }

        [JsonProperty("nombreTitular")]
        public string HolderName { get; set; }
    }
}
