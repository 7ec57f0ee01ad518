/*
 * Runs the phone branch of the electronics simulator as a four-step chain: three catalog lookups
 * followed by a fixed condition entry. Each lookup is filtered by the Id picked at the step
 * before, so steps must be requested in order. The chosen names and the third step's Id are then
 * passed to the simulation input page.
 */
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics;

namespace GartaTra.QuasaNex.ViewModels.Simulator.Electronics;

public class PhonesViewModel(INavigationService navigationService,
                             IAlertService alertService,
                             ILoadingService loadingService,
                             IUserSessionUseCases userSessionUseCases) : ElectronicsPageViewModel(navigationService,
                                                                                             alertService,
                                                                                             loadingService,
                                                                                             userSessionUseCases),
                                                                     IPhonesViewModel
{

    #region Override methods

    /// <summary>
    /// Labels and visibility are applied only while Title is still empty, so calling this again
    /// keeps them. Properties three and four start hidden.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        if (!string.IsNullOrEmpty(Title))
        {
            return;
        }
        Title = AppResources.PhonesSimulatorTitle;
        StepTitle = AppResources.PhoneDetailTitle;
        StepSubTitle = AppResources.PhoneDetailSubTitle;
        IsThirdPropertyVisible = false;
        ThirdPropertyTitle = AppResources.ItemCapacityTitle;
        IsFourthPropertyVisible = false;
        FourthPropertyTitle = AppResources.ItemConditionTitle;
    }

    /// <summary>
    /// From step 2 on, the previous step's selected Id, or null, filters the request. For example,
    /// value 2 asks for models of the brand chosen at step 1.
    /// </summary>
    public override async Task<(ElectronicsSimulatorPropertiesData? Result, GenericErrorResponse? Error)> GetElectronicService(int value)
    {
        switch (value)
        {
            case 1:
                return await apiManager.GetPhoneMarca(AppResources.PhoneBrands);
            case 2:
                return await apiManager.GetPhoneModelo(AppResources.PhoneModels, FirstItemSelected?.Id);
            case 3:
                return await apiManager.GetPhoneCapacidad(AppResources.PhoneRam, SecondItemSelected?.Id);
            case 4:
                // Step 4 makes no request. It fills the fourth selection with the fixed condition
                // entry, whose Id is empty.
                FourthItemSelected = new Domain.Models.Simulator.CatalogData
                {
                    Name = AppResources.ElectronicsConditionDescription,
                    Value = AppResources.ElectronicsConditionValue,
                    Id = string.Empty
                };
                break;
        }
        // Reached after step 4, and for any value outside 1 to 4, which changes nothing. Both
        // members of the tuple are null.
        return default;
    }

    public override Task NavigateToSimulationPage()
    {
        // The names are read at call time and kept in step order, with empty strings for steps
        // that have no pick. CatalogId is the third selection's Id, the last step loaded from the
        // catalog.
        var parameters = new Dictionary<string, object>
        {
            {"ScreenType", Domain.Enums.Simulator.ElectronicsType.Phones},
            {"Parameters" , new List<string>
                            {
                                FirstItemSelected?.Name ?? String.Empty,
                                SecondItemSelected?.Name ?? String.Empty,
                                ThirdItemSelected?.Name ?? String.Empty,
                                FourthItemSelected?.Name ?? String.Empty,
                            }
            },
            { "CatalogId", ThirdItemSelected?.Id ?? string.Empty},
            { "Category", Abbreviation}
        };

        return ExecuteTaskSafely(async () =>
        {
            await SetAnalytics(AppResources.PhonesTitle);

            // Without a navigation service, only analytics run. Otherwise the page change is
            // marshalled to the main thread.
            if (NavigationService is not null)
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await NavigationService.GoTo(PageType.SimulationInput, parameters.ToIParameters());
                });
            }
        });
    }
    #endregion
}
