/*
 * Shapes for one step of an origination journey. OriginacionJornadaData describes the step with
 * its state, priorities, allowed jumps and offered solutions, and Solucion describes one solution
 * with its channels and roles. Solucion is shared with StartAndMoveNextJourneyDataResponse, and
 * Jump comes from CreateJumpJourneyRequest.cs, so changing either one changes both payloads.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.Originacion
{
    public class Solucion
    {
        [JsonProperty("idCanal")]
        public List<string> IdCanal { get; set; }

        [JsonProperty("descripcion")]
        public string Descripcion { get; set; }

        [JsonProperty("ubicacion")]
        public string Ubicacion { get; set; }

        [JsonProperty("tipoCanal")]
        public string TipoCanal { get; set; }

        [JsonProperty("roles")]
        public List<string> Roles { get; set; }
    }

    public class OriginacionJornadaData
    {
        /// <summary>
        /// Integer fields are non-nullable, so a missing key reads as 0 and a JSON null fails
        /// deserialization.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("visible")]
        public bool Visible { get; set; }

        [JsonProperty("etiqueta")]
        public string Etiqueta { get; set; }

        [JsonProperty("grupo")]
        public int Grupo { get; set; }

        [JsonProperty("estado")]
        public string Estado { get; set; }

        [JsonProperty("componente")]
        public string Componente { get; set; }

        [JsonProperty("proceso")]
        public string Proceso { get; set; }

        [JsonProperty("descripcion")]
        public string Descripcion { get; set; }

        [JsonProperty("experiencia")]
        public string Experiencia { get; set; }

        [JsonProperty("sentimiento")]
        public string Sentimiento { get; set; }

        [JsonProperty("necesidad")]
        public string Necesidad { get; set; }

        /// <summary>
        /// The object-typed lists requisitos, rules, rulesInput and precondiciones keep each
        /// element as a raw Json.NET value, so callers must inspect element types themselves.
        /// </summary>
        [JsonProperty("requisitos")]
        public List<object> Requisitos { get; set; }

        [JsonProperty("prioridadCliente")]
        public int PrioridadCliente { get; set; }

        [JsonProperty("prioridadNegocio")]
        public int PrioridadNegocio { get; set; }

        [JsonProperty("prioridadTransicion")]
        public int PrioridadTransicion { get; set; }

        /// <summary>
        /// Each Jump pairs a from state with a to state.
        /// </summary>
        [JsonProperty("jumps")]
        public List<Jump> Jumps { get; set; }

        [JsonProperty("rules")]
        public List<object> Rules { get; set; }

        [JsonProperty("rulesInput")]
        public List<object> RulesInput { get; set; }

        [JsonProperty("precondiciones")]
        public List<object> Precondiciones { get; set; }

        [JsonProperty("solucion")]
        public List<Solucion> Solucion { get; set; }

        [JsonProperty("rol")]
        public List<string> Rol { get; set; }

        [JsonProperty("tags")]
        public List<string> Tags { get; set; }
    }
}
