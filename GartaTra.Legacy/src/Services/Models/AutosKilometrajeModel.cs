using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models;

/// <summary>
/// Deserializes a paged JSON response whose registries carry kilometraje data, plus total count and
/// info.
/// </summary>
public class AutosKilometrajeModel
{
    [JsonProperty("registries")]
    public RegistryAutosKilometraje[] Registries { get; set; }

    [JsonProperty("total")]
    public int Total { get; set; }

    [JsonProperty("info")]
    public Info Info { get; set; }
}
