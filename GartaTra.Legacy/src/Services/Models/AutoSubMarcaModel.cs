/*
 * Newtonsoft-mapped paged reply: an array of Registry entries, an int total and an Info block.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class AutoSubMarcaModel
    {
        [JsonProperty("registries")]
        public Registry[] Registries { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("info")]
        public Info Info { get; set; }
    }
}
