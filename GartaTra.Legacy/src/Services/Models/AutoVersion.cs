/*
 * Newtonsoft-mapped shapes for one entry of a version list, nested three deep. RegistryAutoVersion
 * holds an ExpPrendaria block, which holds an extended detail with a clase and two prices. Each
 * property is read and written under the key in its JsonProperty attribute, so renaming a C#
 * property leaves the JSON unchanged.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class RegistryAutoVersion
    {
        [JsonProperty("active")]
        public bool Active { get; set; }

        [JsonProperty("_id")]
        public string Id { get; set; }

        [JsonProperty("catalogId")]
        public string CatalogId { get; set; }

        [JsonProperty("ExpPrendaria")]
        public ExpprendariaAutoVersion ExpPrendaria { get; set; }

        [JsonProperty("ancestors")]
        public Ancestor[] Ancestors { get; set; }

        [JsonProperty("createdAt")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("updatedAt")]
        public DateTime UpdatedAt { get; set; }
    }

    public class ExpprendariaAutoVersion
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("extendedDetail")]
        public ExtendeddetailAutoVersion ExtendedDetail { get; set; }

        [JsonProperty("lastUpdated")]
        public DateTime LastUpdated { get; set; }
    }

    public class ExtendeddetailAutoVersion
    {
        [JsonProperty("clase")]
        public string Clase { get; set; }

        /// <summary>
        /// Nullable, so a JSON null or an absent price stays null rather than becoming 0.
        /// PrecioCompra below behaves the same way.
        /// </summary>
        [JsonProperty("precioVenta")]
        public decimal? PrecioVenta { get; set; }

        [JsonProperty("precioCompra")]
        public decimal? PrecioCompra { get; set; }
    }
}
