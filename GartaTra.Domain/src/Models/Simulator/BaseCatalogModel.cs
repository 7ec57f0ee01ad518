using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// Page of an "experiencia" catalog (kilates, hechura_tipos); the coin and car catalogs share
    /// its registry shape.
    /// </summary>
    public class BaseCatalogModel
    {
        [JsonProperty("registries")]
        public CatalogRegistry[] Registries { get; set; }
    }

    public class CatalogRegistry
    {
        /// <summary>
        /// The registry's own "_id", which the car catalogs send as the next parentID; it differs
        /// from ExpPrendaria.Id.
        /// </summary>
        [JsonProperty("_id")]
        public string Id { get; set; }

        [JsonProperty("ExpPrendaria")]
        public ExpPrendaria ExpPrendaria { get; set; }

        [JsonProperty("ancestors")]
        public CatalogAncestor[] Ancestors { get; set; }
    }

    /// <summary>
    /// The entry's data for the "ExpPrendaria" channel.
    /// </summary>
    public class ExpPrendaria
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("extendedDetail")]
        public ExtendedDetail ExtendedDetail { get; set; }
    }

    public class CatalogAncestor
    {
        [JsonProperty("registry")]
        public string Registry { get; set; }
    }
}
