/*
 * Lazily creates one ContentfulClient and resolves an asset id to the URL of its file. Failures
 * are sent to crash reporting, and the method returns null instead of throwing.
 */
using System.Net.Http;
using Contentful.Core;
using Contentful.Core.Configuration;
using Microsoft.Maui.Controls;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;

namespace GartaTra.QuasaNex.Services;

public static class ContentfulService
{
  static ContentfulClient? client = null;

  private static void SetClient()
  {
    var httpClient = new HttpClient();
    var options = new ContentfulOptions
    {
      DeliveryApiKey = "<CONTENTFUL_DELIVERY_API_KEY>",
      PreviewApiKey = "<CONTENTFUL_PREVIEW_API_KEY>",
      SpaceId = "<CONTENTFUL_SPACE_ID>",
      Environment = "develop_welretor"
    };

    client = new ContentfulClient(httpClient, options);
  }

  public static async Task<string?> GetAssetUrl(string assetId)
  {
    try
    {
      // The client is built only on first use and is then reused by later calls.
      if (client is null)
      {
        SetClient();
      }

      // If client is null ( Intead return client!>, throws exceptions and Contentful.MAUI crash )
      if (client is null)
      {
        return null;
      }
      
      var asset = await client.GetAsset(assetId);

      // The asset's file URL has no scheme, so "https:" is prefixed to make it absolute.
      return "https:" + asset.File.Url;
    }
    catch (Exception ex)
    {
      // The exception is reported if a crash reporter is registered, and the method then falls
      // through to return null.
      Microsoft.Maui.Controls.DependencyService.Get<IFirebaseCrashReporting>()?.Report(ex);
    }

    return null;
  }
}
