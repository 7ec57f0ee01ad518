/*
 * Reads a registries array of RegistryReloj beside the shared Info block and, unlike KilatesModel,
 * has no total key.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class RelojModel
    {
        [Newtonsoft.Json.JsonProperty("registries")]
        public RegistryReloj[] Registries { get; set; }

        [Newtonsoft.Json.JsonProperty("info")]
        public Info Info { get; set; }
    }

}
