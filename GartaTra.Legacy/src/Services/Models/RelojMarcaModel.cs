/*
 * Unlike the other catalog replies, registries here are Extendeddetail objects directly, with no
 * Registry or ExpPrendaria wrapper.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class RelojMarcaModel
    {
        [Newtonsoft.Json.JsonProperty("registries")]
        public Extendeddetail[] Registries { get; set; }

        [Newtonsoft.Json.JsonProperty("info")]
        public Info Info { get; set; }
    }
}
