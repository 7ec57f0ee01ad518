// Stand-in for Contentful.Core (the Contentful content delivery client; not served here): only
// ContentfulOptions, ContentfulClient.GetAsset and the asset's File.Url, as ContentfulService (GartaTra.QuasaNex)
// uses them. It asks the stand-in server, at the base URL in the environment variable
// GARTATRA_SERVER, for the asset.
//
// Contract (the stand-in server serves exactly this):
//   GET {GARTATRA_SERVER}/contentful/assets/{assetId}      (assetId URL-escaped)
//     200  {"fields":{"file":{"url":"//host/path/picture.png"}}}
//          the URL without its scheme, as Contentful gives it: ContentfulService puts "https:" in front.
//     404  (or any other failure) for an unknown asset: GetAsset throws HttpRequestException.
//   GARTATRA_SERVER unset throws InvalidOperationException.
using System.Net.Http.Json;
using Contentful.Core.Configuration;
using Contentful.Core.Models;

namespace Contentful.Core.Configuration
{
    public class ContentfulOptions
    {
        public string DeliveryApiKey { get; set; }
        public string PreviewApiKey { get; set; }
        public string SpaceId { get; set; }
        public string Environment { get; set; }
    }
}

namespace Contentful.Core.Models
{
    public class Asset
    {
        public File File { get; set; }
    }

    public class File
    {
        public string Url { get; set; }
    }
}

namespace Contentful.Core
{
    /// <summary>The stand-in server holds one space, so the options' space and keys pick nothing.</summary>
    public class ContentfulClient
    {
        private readonly HttpClient httpClient;

        public ContentfulClient(HttpClient httpClient, ContentfulOptions options)
        {
            this.httpClient = httpClient;
        }

        public async Task<Asset> GetAsset(string assetId)
        {
            var server = System.Environment.GetEnvironmentVariable("GARTATRA_SERVER");
            if (string.IsNullOrWhiteSpace(server))
                throw new InvalidOperationException("GARTATRA_SERVER is not set: there is no Contentful to ask.");

            var answer = await httpClient.GetFromJsonAsync<AssetAnswer>(
                server.TrimEnd('/') + "/contentful/assets/" + Uri.EscapeDataString(assetId));
            return new Asset { File = answer?.Fields?.File };
        }

        // The answer's JSON, read with web defaults (camelCase names).
        private sealed class AssetAnswer
        {
            public AssetFields Fields { get; set; }
        }

        private sealed class AssetFields
        {
            public Models.File File { get; set; }
        }
    }
}
