/*
 * Shape of a catalog lookup result holding a list of registry entries and an info block. The
 * fields sit on an abstract base with RegistryElectronic nested inside it, and the sealed
 * ElectronicsSimulatorPropertiesData adds nothing. Deserialization has to target the sealed type,
 * because Json.NET cannot create an instance of the abstract base.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.Originacion
{
    public abstract class ElectronicsSimulatorPropertiesBase
    {
        [JsonProperty("registries")]
        public List<RegistryElectronic> Registries { get; set; }

        [JsonProperty("info")]
        public Info Info { get; set; }

        public class RegistryElectronic
        {
            /// <summary>
            /// Maps the underscore-prefixed _id key.
            /// </summary>
            [JsonProperty("_id")]
            public string Id { get; set; }

            [JsonProperty("active")]
            public bool Active { get; set; }

            [JsonProperty("catalogId")]
            public string CatalogId { get; set; }

            [JsonProperty("catalogName")]
            public string CatalogName { get; set; }

            [JsonProperty("catalogParent")]
            public string CatalogParent { get; set; }

            [JsonProperty("description")]
            public string Description { get; set; }

            [JsonProperty("regKey")]
            public string RegKey { get; set; }

            [JsonProperty("abreviatura")]
            public string Abreviatura { get; set; }
        }
    }

    public sealed class ElectronicsSimulatorPropertiesData : ElectronicsSimulatorPropertiesBase
    {
        // Inherits everything
    }
}
