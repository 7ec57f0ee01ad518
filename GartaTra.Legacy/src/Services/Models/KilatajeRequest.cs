/*
 * Serializes the id under one literal dotted key, not as nested ExpPrendaria and extendedDetail
 * objects.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class KilatajeRequest
    {
        [Newtonsoft.Json.JsonProperty("ExpPrendaria.extendedDetail.calidad_oro")]
        public int KilatajeId { get; set; }
    }
}
