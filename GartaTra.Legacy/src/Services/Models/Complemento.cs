/*
 * Maps one JSON catalog entry: an identifier under the "_id" key, a description and two optional
 * integer values.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class Complemento
    {
        [JsonProperty("_id")]
        public string Id { get; set; }

        [JsonProperty("descripcion")]
        public string Descripcion { get; set; }

        /// <summary>
        /// Nullable, so a missing or null valor1 stays null instead of reading as zero.
        /// </summary>
        [JsonProperty("valor1")]
        public int? Valor1 { get; set; }

        [JsonProperty("valor2")]
        public int? Valor2 { get; set; }
    }

}
