/*
 * Describes one item with snake_case product_ keys, unlike the camelCase keys elsewhere. Price is
 * a string, so callers format the number themselves.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class PartidaBayonet
    {
        [Newtonsoft.Json.JsonProperty("product_id")]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("product_name")]
        public string Name { get; set; }


        [Newtonsoft.Json.JsonProperty("product_price")]
        public string Price { get; set; }

        [Newtonsoft.Json.JsonProperty("product_category")]
        public string Category { get; set; }

    }
}
