/*
 * Mirrors the marca page shape, binding the registries, total and info JSON keys to typed
 * properties.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class AutoModeloModel
    {
        [JsonProperty("registries")]
        public Registry[] Registries { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("info")]
        public Info Info { get; set; }
    }
}
