/*
 * Request body for sending a templated email, with sender and recipient addresses, a subject, a
 * message type, and a template id sent with its metadata fields. Remitente and Destinatario share
 * EmailProperty, which wraps only an address. Every metadata value is a string, so numbers arrive
 * already formatted.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.Originacion
{
    public class ElectronicsSimulatorEmail
    {
        [JsonProperty("remitente")]
        public EmailProperty Remitente { get; set; }

        [JsonProperty("destinatario")]
        public EmailProperty Destinatario { get; set; }

        [JsonProperty("datosEmail")]
        public EmailData DatosEmail { get; set; }

        [JsonProperty("tipoMensaje")]
        public string TipoMensaje { get; set; }

        [JsonProperty("template")]
        public EmailTemplate Template { get; set; }
    }

    public class EmailProperty
    {
        [JsonProperty("email")]
        public string Email { get; set; }
    }

    public class EmailData
    {
        [JsonProperty("asunto")]
        public string Asunto { get; set; }
    }

    public class EmailTemplate
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("metadata")]
        public MetadataProperty Metadata { get; set; }
    }

    public class MetadataProperty
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("folio")]
        public string Folio { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("direction")]
        public string Direction { get; set; }

        [JsonProperty("typeSimulation")]
        public string TypeSimulation { get; set; }

        [JsonProperty("iconoSimulation")]
        public string IconoSimulation { get; set; }

        [JsonProperty("descripcionElectronico")]
        public string DescripcionElectronico { get; set; }

        /// <summary>
        /// A string rather than a number, so whatever formatting the caller applies, such as a
        /// currency symbol or separators, is sent as is.
        /// </summary>
        [JsonProperty("amount")]
        public string Amount { get; set; }
    }
}
