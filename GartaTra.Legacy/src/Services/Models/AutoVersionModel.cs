/*
 * Paged Newtonsoft-mapped reply carrying RegistryAutoVersion entries, an int total and an Info
 * block.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class AutoVersionModel
    {
        [JsonProperty("registries")]
        public RegistryAutoVersion[] Registries { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("info")]
        public Info Info { get; set; }
    }
}
