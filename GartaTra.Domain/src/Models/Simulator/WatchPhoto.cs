using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// Photos of the watches asked for by image location.
    /// </summary>
    public class WatchPhoto
    {
        [JsonProperty("registries")]
        public WatchPhotoRegistry[] Registries { get; set; }
    }

    public class WatchPhotoRegistry
    {
        [JsonProperty("ubicacionImagenReloj")]
        public string LocationWatchImage { get; set; }

        /// <summary>
        /// The image as Base64 text.
        /// </summary>
        [JsonProperty("imagenReloj")]
        public string WatchImage { get; set; }
    }
}
