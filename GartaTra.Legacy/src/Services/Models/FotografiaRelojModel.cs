/*
 * Reads a reply whose registries array holds entries of two strings each, an image location and an
 * image, beside the shared Info block; both strings are kept exactly as received.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class FotografiaRelojModel
    {
        [Newtonsoft.Json.JsonProperty("registries")]
        public RegistryFotografiaReloj[] Registries { get; set; }

        [Newtonsoft.Json.JsonProperty("info")]
        public Info Info { get; set; }
    }

    public class RegistryFotografiaReloj
    {
        [Newtonsoft.Json.JsonProperty("ubicacionImagenReloj")]
        public string UbicacionImagenReloj { get; set; }

        [Newtonsoft.Json.JsonProperty("imagenReloj")]
        public string ImagenReloj { get; set; }
    }
}
