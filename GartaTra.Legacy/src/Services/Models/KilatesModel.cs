/*
 * Reads a paged catalog reply into Registry entries, a total count and the shared Info block;
 * MonedasRagosModel has the same shape.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class KilatesModel
    {
        [Newtonsoft.Json.JsonProperty("registries")]
        public Registry[] Registries { get; set; }

        [Newtonsoft.Json.JsonProperty("total")]
        public int Total { get; set; }

        [Newtonsoft.Json.JsonProperty("info")]
        public Info Info { get; set; }
    }
}
