using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models;

/// <summary>
/// Maps one kilometraje registry from JSON: active flag, identifiers, nested ExpPrendaria data and
/// creation and update timestamps.
/// </summary>
public class RegistryAutosKilometraje
{
    [JsonProperty("active")]
    public bool Active { get; set; }

    [JsonProperty("_id")]
    public string Id { get; set; }

    [JsonProperty("catalogId")]
    public string CatalogId { get; set; }
    
    [JsonProperty("ExpPrendaria")]
    public ExpprendariaAutosKilometraje ExpPrendaria { get; set; }
    
    /// <summary>
    /// Non-nullable, so an absent createdAt key leaves the default DateTime value.
    /// </summary>
    [JsonProperty("createdAt")]
    public DateTime CreatedAt { get; set; }

    [JsonProperty("updatedAt")]
    public DateTime UpdatedAt { get; set; }
}
