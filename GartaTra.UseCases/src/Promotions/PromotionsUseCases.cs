/*
 * Fetches the promotion list through the source's WordPressApi and folds every outcome into a
 * (status, list, message) tuple, with a non-null list in each branch.
 */
namespace GartaTra.UseCases.Promotions;

using Microsoft.Maui.Controls;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;

public class PromotionsUseCases : GartaTra.Domain.Interfaces.UseCases.IPromotionsUseCases
{
    private readonly GartaTra.Domain.Interfaces.Sources.IPromotionsSource _promotionsSource;

    public PromotionsUseCases(GartaTra.Domain.Interfaces.Sources.IPromotionsSource promotionsSource)
    {
        _promotionsSource = promotionsSource;
    }

    public async Task<(bool status, List<GartaTra.Domain.Models.Network.Response.Promotion> response, string errorMessage)> GetPromotions()
    {
        try
        {
            var (promotionsResponse, error) = await _promotionsSource.WordPressApi.GetPromotions();
            // An API error takes precedence over any returned data, giving a false status and an
            // empty list.
            if (error is not null)
            {
                return (false, new List<GartaTra.Domain.Models.Network.Response.Promotion>(), error.Message ?? string.Empty);
            }

            // A missing response or missing list counts as success with no promotions, not as an
            // error.
            if (promotionsResponse?.Promotions == null)
            {
                return (true, new List<GartaTra.Domain.Models.Network.Response.Promotion>(), string.Empty);
            }

            return (true, promotionsResponse.Promotions.ToList(), string.Empty);
        }
        catch (Exception ex)
        {
            // The null-conditional skips crash reporting when no reporter is registered.
            DependencyService.Get<IFirebaseCrashReporting>()?.Report(ex);
            return (false, new List<GartaTra.Domain.Models.Network.Response.Promotion>(), ex.Message);
        }
    }
}
