/*
 * Contract entry from Oxxo JSON: an integer codigo and a text descripcion.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.Oxxo
{
    public class Contrato
    {
        [JsonProperty("codigo")]
        public int Codigo { get; set; }

        [JsonProperty("descripcion")]
        public string Descripcion { get; set; }
    }
}
