/*
 * Request describing a move of the journey identified by folioJourney from one state to another,
 * with Jump and JumpState giving the nested from/to pair. Jump is also reused by the journey
 * response models.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.Originacion
{
    public class CreateJumpJourneyRequest
    {
        [JsonProperty("idAplicacion")]
        public string IdAplicacion { get; set; }

        /// <summary>
        /// A string here, unlike the DateTime Fecha on the other journey requests, so the caller
        /// formats the date itself.
        /// </summary>
        [JsonProperty("fecha")]
        public string Fecha { get; set; }

        [JsonProperty("folioJourney")]
        public string FolioJourney { get; set; }

        [JsonProperty("idEstado")]
        public string IdEstado { get; set; }

        [JsonProperty("estado")]
        public string Estado { get; set; }

        [JsonProperty("jump")]
        public Jump Jump { get; set; }
    }

    public class Jump
    {
        [JsonProperty("from")]
        public JumpState From { get; set; }

        [JsonProperty("to")]
        public JumpState To { get; set; }
    }

    public class JumpState
    {
        [JsonProperty("estado")]
        public string Estado { get; set; }

        [JsonProperty("descripcion")]
        public string Descripcion { get; set; }
    }
}
