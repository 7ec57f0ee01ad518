using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Response
{
    /// <summary>
    /// The advices published for the dashboard's carousel.
    /// </summary>
    public class AdvicesResponse
    {
        [JsonProperty("advices")]
        public Advice[] Advices { get; set; }
    }

    public class Advice
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("excerpt")]
        public string Excerpt { get; set; }
    }
}
