/*
 * Wraps the WordPress Refit definitions so each call returns a (response, error) pair. Its handler
 * gets no token function, so no Authorization header is added. The Definitions setter applies the
 * same two retries and 60-second limit as the pawn transactions client.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GartaTra.Data.Network.Utils;
using GartaTra.Domain.Interfaces.Network.WordPress;
using GartaTra.Domain.Models.Network.Response;
using Refit;

namespace GartaTra.Data.Network.WordPress
{
    /// <summary>
    /// Client for the content published on the WordPress site (advices, promotions, helps); each
    /// call returns a pair, response or error, from ExecuteRequest.
    /// </summary>
    public class WordPressApi : BaseApi<IWordPressApiDefinitions>, IWordPressApi
    {
        protected override string UrlBase() => GartaTra.Domain.ServerUrl.Of("https://content.pawnlender.example");

        protected override int ValueRetryCount() => 2;

        protected override int ValueTimeOut() => 60;

        public WordPressApi()
        {
            Definitions = RestService.For<IWordPressApiDefinitions>(
                new HttpClient(new HttpLoggingHandler())
                {
                    BaseAddress = new Uri(UrlBase())
                },
                new RefitSettings(new NewtonsoftJsonContentSerializer()));
        }

        /// <summary>
        /// A failed status whose body is not error JSON still gives a new, empty
        /// ErrorResponseWordPress.
        /// </summary>
        public Task<(AdvicesResponse, ErrorResponseWordPress)> GetAdvices()
            => ExecuteRequest<AdvicesResponse, ErrorResponseWordPress>(Definitions.GetAdvices());

        public Task<(PromotionsResponse, ErrorResponseWordPress)> GetPromotions()
            => ExecuteRequest<PromotionsResponse, ErrorResponseWordPress>(Definitions.GetPromotions());

        /// <summary>
        /// The body is a bare JSON array; an empty 2xx body gives a null list, not an empty one.
        /// </summary>
        public Task<(List<Helps>, ErrorResponseWordPress)> GetHelps()
            => ExecuteRequest<List<Helps>, ErrorResponseWordPress>(Definitions.GetHelps());
    }
}
