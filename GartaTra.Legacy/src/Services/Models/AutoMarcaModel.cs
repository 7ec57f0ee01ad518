/*
 * Maps one page of JSON results with Newtonsoft: an array of registries, a total count and an info
 * block.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class AutoMarcaModel
    {
        [JsonProperty("registries")]
        public Registry[] Registries { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("info")]
        public Info Info { get; set; }
    }
}
