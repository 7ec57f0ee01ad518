using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// Watches of a brand and model line.
    /// </summary>
    public class Watch
    {
        [JsonProperty("registries")]
        public WatchRegistry[] Registries { get; set; }
    }

    public class WatchRegistry
    {
        [JsonProperty("tituloReloj")]
        public string WatchTitle { get; set; }

        [JsonProperty("precioReloj")]
        public decimal WatchPrice { get; set; }

        /// <summary>
        /// Key of the watch's photo in the photo catalog.
        /// </summary>
        [JsonProperty("ubicacionImagenReloj")]
        public string WatchImageLocation { get; set; }
    }
}
