/*
 * Maps a journey state reply: the journey folio, its last interaction time, the state id and name,
 * the experiencia and necesidad strings, and the shared Info block.
 */
using System;

namespace GartaTra.Legacy.Services.Models
{
    public class JornadaResponse
    {
        [Newtonsoft.Json.JsonProperty("folioJourney")]
        public string FolioJourney { get; set; }

        /// <summary>
        /// A missing key leaves default(DateTime), and under Newtonsoft's default settings a JSON
        /// null fails deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fechaUltimaInteraccion")]
        public DateTime FechaUltimaInteraccion { get; set; }

        [Newtonsoft.Json.JsonProperty("idEstado")]
        public string IdEstado { get; set; }

        [Newtonsoft.Json.JsonProperty("estado")]
        public string Estado { get; set; }

        [Newtonsoft.Json.JsonProperty("experiencia")]
        public string Experiencia { get; set; }

        [Newtonsoft.Json.JsonProperty("necesidad")]
        public string Necesidad { get; set; }

        [Newtonsoft.Json.JsonProperty("info")]
        public Info Info { get; set; }
    }
}
