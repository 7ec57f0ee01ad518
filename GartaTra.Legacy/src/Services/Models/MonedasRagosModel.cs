/*
 * Same shape as KilatesModel: Registry entries, a total and the shared Info block, read from
 * registries, total and info.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class MonedasRagosModel
    {
        [Newtonsoft.Json.JsonProperty("registries")]
        public Registry[] Registries { get; set; }

        [Newtonsoft.Json.JsonProperty("total")]
        public int Total { get; set; }

        [Newtonsoft.Json.JsonProperty("info")]
        public Info Info { get; set; }
    }
}
