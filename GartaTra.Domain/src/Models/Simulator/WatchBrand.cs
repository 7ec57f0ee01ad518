using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// Watch brands or models catalog; its registries are flat extended details (abreviatura,
    /// etiqueta).
    /// </summary>
    public class WatchBrand
    {
        [JsonProperty("registries")]
        public ExtendedDetail[] Registries { get; set; }
    }
}
