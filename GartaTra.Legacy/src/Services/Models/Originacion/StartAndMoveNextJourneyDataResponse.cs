/*
 * Response describing where a journey stands after a start or move: its folio, last interaction
 * time, current state, offered solutions and possible jumps, plus session data and an info block.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.Originacion
{
    public class StartAndMoveNextJourneyDataResponse
    {
        [JsonProperty("folioJourney")]
        public string FolioJourney { get; set; }

        [JsonProperty("fechaUltimaInteraccion")]
        public DateTime FechaUltimaInteraccion { get; set; }

        [JsonProperty("idEstado")]
        public string IdEstado { get; set; }

        [JsonProperty("estado")]
        public string Estado { get; set; }

        [JsonProperty("experiencia")]
        public string Experiencia { get; set; }

        [JsonProperty("necesidad")]
        public string Necesidad { get; set; }

        [JsonProperty("solucion")]
        public List<Solucion> Solucion { get; set; }

        [JsonProperty("tag")]
        public string Tag { get; set; }

        /// <summary>
        /// Despite its singular name this is a list, because the jump key carries an array of Jump
        /// entries.
        /// </summary>
        [JsonProperty("jump")]
        public List<Jump> Jump { get; set; }

        [JsonProperty("jornada")]
        public string Jornada { get; set; }

        [JsonProperty("sesionProperties")]
        public SesionProperties SesionProperties { get; set; }

        [JsonProperty("info")]
        public Info Info { get; set; }
    }

    public class SesionProperties
    {
        /// <summary>
        /// Values are object-typed, so nested objects arrive as Json.NET tokens and scalars as
        /// plain strings, numbers or booleans.
        /// </summary>
        [JsonProperty("data")]
        public Dictionary<string, object> Data { get; set; }
    }
}
