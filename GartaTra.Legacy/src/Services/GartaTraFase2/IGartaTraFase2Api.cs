/*
 * Declares card operations for the GartaTra card service at two levels. IGartaTraFase2Api returns
 * tuples that pair a card result with an ErrorRequestGartaTraFase2.
 * IGartaTraFase2ApiRequestDefinitions holds the Refit routes, which return raw responses and fill
 * each {id} placeholder from the id argument.
 */
using GartaTra.Legacy.Extensions;
using GartaTra.Legacy.Models.GartaTraFase2;
using Newtonsoft.Json;
using Refit;
using System.Net.Http;
using System.Threading.Tasks;

namespace GartaTra.Legacy.Services.GartaTraFase2
{
    public interface IGartaTraFase2Api
    {
        Task<(CardsGartaTraFase2, ErrorRequestGartaTraFase2)> GetCards(string id);
        Task<(CardGartaTraFase2, ErrorRequestGartaTraFase2)> CreateCard(CardDetailGartaTraFase2 card);
        Task<(CardGartaTraFase2, ErrorRequestGartaTraFase2)> DeleteCard(string id);
    }

    public interface IGartaTraFase2ApiRequestDefinitions
    {
        [Get("/gartatra/v1/tarjetas/cliente/{id}")]
        Task<HttpResponseMessage> GetCards(string id);

        [Post("/gartatra/v1/tarjeta")]
        Task<HttpResponseMessage> CreateCard(CardDetailGartaTraFase2 card);

        [Delete("/gartatra/v1/tarjeta/{id}")]
        Task<HttpResponseMessage> DeleteCard(string id);
    }
}
