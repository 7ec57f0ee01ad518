/*
 * Contract for loading promotions, returned with a success flag, the list and an error message.
 */
using GartaTra.Domain.Models.Network.Response;

namespace GartaTra.Domain.Interfaces.UseCases
{
    public interface IPromotionsUseCases
    {
        Task<(bool status, List<Promotion> response, string errorMessage)> GetPromotions();
    }
}
