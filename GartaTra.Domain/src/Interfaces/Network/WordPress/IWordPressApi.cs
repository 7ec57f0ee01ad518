using GartaTra.Domain.Models.Network.Response;
using Refit;

namespace GartaTra.Domain.Interfaces.Network.WordPress
{
    /// <summary>
    /// Content published on the WordPress site; each call returns the response or the error.
    /// </summary>
    public interface IWordPressApi
    {
        Task<(AdvicesResponse, ErrorResponseWordPress)> GetAdvices();

        Task<(PromotionsResponse, ErrorResponseWordPress)> GetPromotions();

        Task<(List<Helps>, ErrorResponseWordPress)> GetHelps();
    }

    /// <summary>
    /// The raw Refit calls behind IWordPressApi; the responses are returned unparsed.
    /// </summary>
    public interface IWordPressApiDefinitions
    {
        [Get("/wp-json/gartatra/v1/advices")]
        Task<HttpResponseMessage> GetAdvices();

        [Get("/wp-json/gartatra/v1/promotions")]
        Task<HttpResponseMessage> GetPromotions();

        [Get("/wp-json/gartatra/v1/helps")]
        Task<HttpResponseMessage> GetHelps();
    }
}
