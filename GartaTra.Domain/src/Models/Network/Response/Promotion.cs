using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Response
{
    /// <summary>
    /// The promotions published on the content site.
    /// </summary>
    public class PromotionsResponse
    {
        [JsonProperty("promotions")]
        public Promotion[] Promotions { get; set; }
    }

    public class Promotion
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("excerpt")]
        public string Excerpt { get; set; }

        /// <summary>
        /// The promotion's image URL.
        /// </summary>
        [JsonProperty("thumbnail")]
        public string Thumbnail { get; set; }
    }
}
