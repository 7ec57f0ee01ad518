/*
 * Request naming an application, a timestamp, a tag and the journey folio; Json.NET writes Fecha
 * as a DateTime in its default ISO 8601 format.
 */
using System;
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.Originacion
{
    public class StartAndMoveNextJourneyDataRequest
    {
        [JsonProperty("idAplicacion")]
        public string IdAplicacion { get; set; }

        [JsonProperty("fecha")]
        public DateTime Fecha { get; set; }

        [JsonProperty("tag")]
        public string Tag { get; set; }

        [JsonProperty("folioJourney")]
        public string FolioJourney { get; set; }
    }
}
