/*
 * Defines the catalog entry shape that KilatesModel and MonedasRagosModel also use: a registries
 * array of Registry, a total and an info block. Each Registry wraps an Expprendaria whose
 * extendedDetail holds the abbreviation, quality, label and complement fields. The dotted keys in
 * KilatajeRequest and KilometrajeRequest follow this same ExpPrendaria then extendedDetail path.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class MetalesModel
    {
        [Newtonsoft.Json.JsonProperty("registries")]
        public Registry[] Registries { get; set; }

        [Newtonsoft.Json.JsonProperty("total")]
        public int Total { get; set; }

        /// <summary>
        /// Only this model uses InfoM, which reads the same code, status and message keys as Info.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("info")]
        public InfoM Info { get; set; }
    }

    public class InfoM
    {
        [Newtonsoft.Json.JsonProperty("code")]
        public string Code { get; set; }

        [Newtonsoft.Json.JsonProperty("status")]
        public string Status { get; set; }

        [Newtonsoft.Json.JsonProperty("message")]
        public string Message { get; set; }
    }

    public class Registry
    {
        [Newtonsoft.Json.JsonProperty("active")]
        public bool Active { get; set; }

        /// <summary>
        /// _id here and id inside ExpPrendaria are read from different keys at two levels, so the
        /// two Id values need not match.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("_id")]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("catalogId")]
        public string CatalogId { get; set; }

        [Newtonsoft.Json.JsonProperty("ExpPrendaria")]
        public Expprendaria ExpPrendaria { get; set; }

        /// <summary>
        /// CreatedAt and UpdatedAt are non-nullable, so a missing key leaves default(DateTime).
        /// </summary>
        [Newtonsoft.Json.JsonProperty("createdAt")]
        public DateTime CreatedAt { get; set; }

        [Newtonsoft.Json.JsonProperty("updatedAt")]
        public DateTime UpdatedAt { get; set; }

        [Newtonsoft.Json.JsonProperty("ancestors")]
        public Ancestor[] Ancestors { get; set; }
    }

    public class Expprendaria
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("description")]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty("extendedDetail")]
        public Extendeddetail ExtendedDetail { get; set; }

        [Newtonsoft.Json.JsonProperty("lastUpdated")]
        public DateTime LastUpdated { get; set; }
    }

    public class Extendeddetail
    {
        [Newtonsoft.Json.JsonProperty("abreviatura")]
        public string Abreviatura { get; set; }

        [Newtonsoft.Json.JsonProperty("calidad")]
        public string Calidad { get; set; }

        [Newtonsoft.Json.JsonProperty("etiqueta")]
        public string Etiqueta { get; set; }

        [Newtonsoft.Json.JsonProperty("complementos")]
        public Complemento[] Complementos { get; set; }
    }
}
