/*
 * Holds two journey request bodies. CreateJourney sends idAplicacion, tag and fecha. NextRequest
 * sends those three plus the folioJourney, idEstado and estado keys that JornadaResponse returns.
 * Fecha is a string in both, so its format is whatever the caller writes.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class NextRequest
    {
        [Newtonsoft.Json.JsonProperty("idAplicacion")]
        public string IdAplicacion { get; set; }

        [Newtonsoft.Json.JsonProperty("tag")]
        public string Tag { get; set; }

        [Newtonsoft.Json.JsonProperty("fecha")]
        public string Fecha { get; set; }

        [Newtonsoft.Json.JsonProperty("folioJourney")]
        public string FolioJourney { get; set; }

        [Newtonsoft.Json.JsonProperty("idEstado")]
        public string IdEstado { get; set; }

        [Newtonsoft.Json.JsonProperty("estado")]
        public string Estado { get; set; }
    }

    public class CreateJourney
    {
        [Newtonsoft.Json.JsonProperty("idAplicacion")]
        public string IdAplicacion { get; set; }

        [Newtonsoft.Json.JsonProperty("tag")]
        public string Tag { get; set; }

        [Newtonsoft.Json.JsonProperty("fecha")]
        public string Fecha { get; set; }
    }
}
