/*
 * Catalog result holding an array of registries, a total and an info block, plus an Ancestor type
 * that points to a catalog and a registry by their string keys.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class SubRamosModel
    {
        [JsonProperty("registries")]
        public Registry[] Registries { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("info")]
        public InfoM Info { get; set; }
    }

        public class Ancestor
    {
        [JsonProperty("catalog")]
        public string Catalog { get; set; }

        [JsonProperty("registry")]
        public string Registry { get; set; }
    }


    
}
