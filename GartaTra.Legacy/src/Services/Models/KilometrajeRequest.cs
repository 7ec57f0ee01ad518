/*
 * Both dotted keys are written as single literal JSON names, so Clase and Modelo sit side by side
 * rather than inside nested objects.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class KilometrajeRequest
    {
        [Newtonsoft.Json.JsonProperty("ExpPrendaria.extendedDetail.clase")]
        public string Clase { get; set; }
        [Newtonsoft.Json.JsonProperty("ExpPrendaria.extendedDetail.modelo")]
        public int Modelo { get; set; }
    }
}
