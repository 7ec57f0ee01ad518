/*
 * Newtonsoft-mapped entry whose extended detail holds KilometroInicial and KilometroFinal bounds,
 * a clase, an int modelo and a decimal cantidad.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class ExpprendariaAutosKilometraje
    {
        [JsonProperty("id")]
        public string? Id { get; set; }

        [JsonProperty("description")]
        public string? Description { get; set; }

        [JsonProperty("extendedDetail")]
        public ExtendeddetailAutosKilometraje? ExtendedDetail { get; set; }

        [JsonProperty("lastUpdated")]
        public DateTime LastUpdated { get; set; }
    }

    public class ExtendeddetailAutosKilometraje
    {
        /// <summary>
        /// The bounds are ints defaulting to 0 when absent. Nothing here checks that
        /// KilometroInicial does not exceed KilometroFinal.
        /// </summary>
        [JsonProperty("kilometroInicial")]
        public int KilometroInicial { get; set; }

        [JsonProperty("kilometroFinal")]
        public int KilometroFinal { get; set; }

        [JsonProperty("clase")]
        public string? Clase { get; set; }

        [JsonProperty("modelo")]
        public int Modelo { get; set; }

        [JsonProperty("cantidad")]
        public decimal Cantidad { get; set; }
    }
}
