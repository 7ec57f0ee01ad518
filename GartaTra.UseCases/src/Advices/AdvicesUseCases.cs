/*
 * Fetches advice items through the source's WordPress API and reduces the outcome to a success
 * flag, a list and an error message. Any exception is caught, reported and returned as a failure.
 */
using Microsoft.Maui.Controls;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Interfaces.Sources;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Models.Network.Response;

namespace GartaTra.UseCases.Advices
{
    public class AdvicesUseCases(IAdvicesSource advicesSource) : IAdvicesUseCases
    {
        private readonly IAdvicesSource _advicesSource = advicesSource;

        public async Task<(bool Success, List<Advice> Data, string ErrorMessage)> GetAdvices()
        {
            try
            {
                var (advices, errorResponse) = await _advicesSource.WordPressApi.GetAdvices();

                // An error response wins over any data returned with it, and its message falls
                // back to an empty string.
                if (errorResponse != null)
                {
                    return (false, [], errorResponse.Message ?? "");
                }
                else
                {
                    // A missing advice array counts as success with an empty list, not as a
                    // failure.
                    if (advices?.Advices == null)
                    {
                        return (true, [], string.Empty);
                    }
                    else
                    {
                        var adviceList = new List<Advice>(advices.Advices.Length);

                        adviceList.AddRange(advices.Advices);

                        return (true, adviceList, null);
                    }

                }
            }
            catch (Exception ex)
            {
                // The null-conditional call skips reporting when no crash-reporting service is
                // registered.
                DependencyService.Get<IFirebaseCrashReporting>()?.Report(ex);

                return (false, [], ex.Message);
            }
        }
    }
}
