/*
 * Its result is an unnamed tuple: a bool, help entries and a string.
 */
using GartaTra.Domain.Models.Network.Response;

namespace GartaTra.Domain.Interfaces.UseCases
{
    public interface IHelpUseCases
    {
        Task<(bool, List<Helps>, string)> GetHelps();
    }
}
