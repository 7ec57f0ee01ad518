using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Response
{
    /// <summary>
    /// A frequent question published on the content site.
    /// </summary>
    public class Helps
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }
    }
}
