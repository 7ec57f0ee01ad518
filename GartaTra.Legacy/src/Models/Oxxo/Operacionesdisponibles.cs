/*
 * Groups the available Oxxo operations by kind, each an Operacion with an id, an amount and a
 * currency; a kind absent from the JSON stays null.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.Oxxo
{
    public class Operacionesdisponibles
    {
        [JsonProperty("cobroRefrendo")]
        public Operacion CobroRefrendo { get; set; }
        [JsonProperty("cobroDesempenio")]
        public Operacion CobroDesempenio { get; set; }
        [JsonProperty("cobroRefrendoExtemporaneo")]
        public Operacion CobroRefrendoExtemporaneo { get; set; }
        [JsonProperty("cobroDesempenioExtemporaneo")]
        public Operacion CobroDesempenioExtemporaneo { get; set; }
        [JsonProperty("ventaConBillete")]
        public Operacion VentaConBillete { get; set; }
    }
}
