/*
 * Wraps a Refit-generated client for card create, delete and list calls behind IGartaTraFase2Api.
 * The constructor builds one HttpClient with a logging handler, the address from UrlBase and a
 * fixed x-api-key header. It hands that client and a Newtonsoft-based serializer to
 * RestService.For, which fills the inherited Definitions. Each public method passes the Refit task
 * for its call to the inherited ExecuteRequest, typed with the success model and
 * ErrorRequestGartaTraFase2.
 */
using GartaTra.Legacy.Models.GartaTraFase2;
using GartaTra.Legacy.Services.Utils;
using Refit;

namespace GartaTra.Legacy.Services.GartaTraFase2
{
    public class GartaTraFase2Api : BaseApi<IGartaTraFase2ApiRequestDefinitions>, IGartaTraFase2Api
    {
        public GartaTraFase2Api()
        {
            var headers = new Dictionary<string, string>
            {
                { "x-api-key", "YOUR_API_KEY" }
            };

            // UrlBase is resolved once here in the constructor, so the base address is fixed for
            // the life of this instance.
            var httpClient = new HttpClient(new HttpLoggingHandler(null))
            {
                BaseAddress = new Uri(UrlBase()),
            };

            // Putting the headers on DefaultRequestHeaders makes every call made through
            // Definitions carry them without per-method attributes.
            foreach (var header in headers)
            {
                httpClient.DefaultRequestHeaders.Add(header.Key, header.Value);
            }

            // The Newtonsoft serializer is what honours the JsonProperty names on the models;
            // without it those attributes would not drive the field names.
            var settings = new RefitSettings(new NewtonsoftJsonContentSerializer());
            Definitions = RestService.For<IGartaTraFase2ApiRequestDefinitions>(httpClient, settings);
        }

        protected override string UrlBase()
        {
            return GartaTra.Domain.ServerUrl.Of("https://cards-phase2.services.example");
        }

        /// <summary>
        /// This returns the constant 2, and BaseApi decides how it is applied.
        /// </summary>
        protected override int ValueRetryCount()
        {
            return 2;
        }

        /// <summary>
        /// This returns the constant 60, and BaseApi decides its unit and use.
        /// </summary>
        protected override int ValueTimeOut()
        {
            return 60;
        }

        public Task<(CardGartaTraFase2?, ErrorRequestGartaTraFase2?)> CreateCard(CardDetailGartaTraFase2 card)
        {
            return ExecuteRequest<CardGartaTraFase2, ErrorRequestGartaTraFase2>(Definitions.CreateCard(card));
        }

        public Task<(CardGartaTraFase2?, ErrorRequestGartaTraFase2?)> DeleteCard(string id)
        {
            return ExecuteRequest<CardGartaTraFase2, ErrorRequestGartaTraFase2>(Definitions.DeleteCard(id));
        }

        public Task<(CardsGartaTraFase2?, ErrorRequestGartaTraFase2?)> GetCards(string id)
        {
            return ExecuteRequest<CardsGartaTraFase2, ErrorRequestGartaTraFase2>(Definitions.GetCards(id));
        }
    }
}
