/*
 * Watch catalog entry with a title, model line, image location, reference and prices. Every
 * monetary field, min, max and avg included, is a decimal, which keeps a value such as 0.1 exact
 * where a double would round it.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class RegistryReloj
    {

        [JsonProperty("tituloReloj")]
        public string TituloReloj { get; set; }

        [JsonProperty("modeloLineaReloj")]
        public string ModeloLineaReloj { get; set; }

        [JsonProperty("precioAuxiliar")]
        public decimal PrecioAuxiliar { get; set; }

        [JsonProperty("ubicacionImagenReloj")]
        public string UbicacionImagenReloj { get; set; }

        [JsonProperty("precioReloj")]
        public decimal PrecioReloj { get; set; }

        [JsonProperty("referenciaReloj")]
        public string ReferenciaReloj { get; set; }

        [JsonProperty("min")]
        public decimal Min { get; set; }

        [JsonProperty("max")]
        public decimal Max { get; set; }

        [JsonProperty("avg")]
        public decimal Avg { get; set; }
    }
}
