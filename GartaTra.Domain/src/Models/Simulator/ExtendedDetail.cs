using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// Extra data of a catalog entry. Each catalog fills only its own keys: the watch brands and
    /// models (abreviatura, etiqueta, which also come flat as registries), kilates (calidad),
    /// hechura_tipos (abreviatura), auto_version (clase, precioVenta) and auto_kilometraje (clase,
    /// modelo, cantidad).
    /// </summary>
    public class ExtendedDetail
    {
        [JsonProperty("abreviatura")]
        public string Abbreviation { get; set; }

        [JsonProperty("calidad")]
        public string Quality { get; set; }

        [JsonProperty("etiqueta")]
        public string Label { get; set; }

        [JsonProperty("clase")]
        public string Class { get; set; }

        /// <summary>
        /// Null when the version has no price, which is not the same as zero.
        /// </summary>
        [JsonProperty("precioVenta")]
        public decimal? PrecioVenta { get; set; }

        [JsonProperty("modelo")]
        public int Model { get; set; }

        /// <summary>
        /// Amount added to the car's price for its mileage band; a penalty is negative.
        /// </summary>
        [JsonProperty("cantidad")]
        public decimal Quantity { get; set; }
    }
}
