/*
 * Unlike the other use cases here, its result tuple names its elements.
 */
using GartaTra.Domain.Models.Network.Response;

namespace GartaTra.Domain.Interfaces.UseCases
{
    public interface IAdvicesUseCases
    {
        Task<(bool Success, List<Advice> Data, string ErrorMessage)> GetAdvices();
    }
}
