using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.Oxxo
{
    /// <summary>
    /// One payable operation of a partida, with its amount and currency code as sent in the JSON
    /// payload.
    /// </summary>
    public class Operacion
    {
        /// <summary>
        /// Identificador del tipo de operación.
        /// </summary>
        [JsonProperty("idOperacion")]
        public int IdOperacion { get; set; }

        /// <summary>
        /// Monto que se va a cobrar.
        /// </summary>
        [JsonProperty("monto")]
        public decimal Monto { get; set; }

        /// <summary>
        /// Tipo de moneda de la operación.
        /// </summary>
        [JsonProperty("tipoMoneda")]
        public string TipoMoneda { get; set; }
    }
}
