/*
 * Holds the contract type nested in a Partida; both fields stay null when their keys are absent.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.ConsultaStatusPago
{
    public class Contrato
    {
        [JsonProperty("idTipoContrato")]
        public string? IdTipoContrato { get; set; }

        [JsonProperty("tipoContratoDesc")]
        public string? TipoContratoDesc { get; set; }
    }
}
