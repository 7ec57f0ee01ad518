/*
 * Runs the screen branch of the electronics simulator as a five-step chain: four catalog lookups
 * followed by a fixed condition entry. GetElectronicService passes each step's request the Id
 * chosen at the step before, so the order of calls matters. NavigateToSimulationPage collects the
 * chosen names and the fourth step's Id and opens the simulation input page.
 */
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics;

namespace GartaTra.QuasaNex.ViewModels.Simulator.Electronics;

public class ScreensViewModel(INavigationService navigationService,
                              IAlertService alertService,
                              ILoadingService loadingService,
                              IUserSessionUseCases userSessionUseCases) : ElectronicsPageViewModel(navigationService,
                                                                                             alertService,
                                                                                             loadingService,
                                                                                             userSessionUseCases),
                                                                      IScreensViewModel
{
    #region Override methods

    /// <summary>
    /// The setup below runs only while Title is empty, so repeated calls keep the existing labels.
    /// Properties three to five start hidden.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        if (!string.IsNullOrEmpty(Title))
        {
            return;
        }
        Title = AppResources.ScreensSimulatorTitle;
        StepTitle = AppResources.ScreenDetailTitle;
        StepSubTitle = AppResources.ScreenDetailSubTitle;
        IsThirdPropertyVisible = false;
        ThirdPropertyTitle = AppResources.SizeTitle;
        IsFourthPropertyVisible = false;
        FourthPropertyTitle = AppResources.ScreenEspecialDetailTitle;
        IsFifthPropertyVisible = false;
        FifthPropertyTitle = AppResources.ItemConditionTitle;
    }

    /// <summary>
    /// Steps 2 to 4 filter by the previous selection's Id, or null if nothing was picked. For
    /// example, value 4 asks for features of the size chosen at step 3.
    /// </summary>
    public override async Task<(ElectronicsSimulatorPropertiesData? Result, GenericErrorResponse? Error)> GetElectronicService(int value)
    {
        switch (value)
        {
            case 1:
                return await apiManager.GetPantallaMarca(AppResources.ScreenBrand);
            case 2:
                return await apiManager.GetPantallaModelo(AppResources.ScreenModel, FirstItemSelected?.Id);
            case 3:
                return await apiManager.GetPantallaTamano(AppResources.ScreenSize, SecondItemSelected?.Id);
            case 4:
                return await apiManager.GetPantallaCaracteristica(AppResources.ScreenFeatures, ThirdItemSelected?.Id);
            case 5:
                // Step 5 makes no request. It fills the fifth selection with the fixed condition
                // entry, whose Id is empty.
                FifthItemSelected = new Domain.Models.Simulator.CatalogData
                {
                    Name = AppResources.ElectronicsConditionDescription,
                    Value = AppResources.ElectronicsConditionValue,
                    Id = string.Empty
                };
                break;
        }
        // Reached after step 5, and for any value outside 1 to 5, which changes nothing. Both
        // Result and Error are null.
        return default;
    }

    public override Task NavigateToSimulationPage()
    {
        // The names are captured now, in step order, with empty strings for steps that have no
        // pick. CatalogId is taken from the fourth selection, the last one loaded from the
        // catalog, not from the condition step.
        var parameters = new Dictionary<string, object>
        {
            {"ScreenType", Domain.Enums.Simulator.ElectronicsType.Screens},
            {"Parameters" , new List<string>
                            {
                                FirstItemSelected?.Name ?? String.Empty,
                                SecondItemSelected?.Name ?? String.Empty,
                                ThirdItemSelected?.Name ?? String.Empty,
                                FourthItemSelected?.Name ?? String.Empty,
                                FifthItemSelected?.Name ?? String.Empty,
                            }
            },
            { "CatalogId", FourthItemSelected?.Id ?? string.Empty},
            { "Category", Abbreviation}
        };

        return ExecuteTaskSafely(async () =>
        {
            await SetAnalytics(AppResources.ScreensTitle);

            // When no navigation service is set, analytics are recorded but no navigation happens.
            if (NavigationService is not null)
            {
                // Navigation is marshalled to the main thread.
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await NavigationService.GoTo(PageType.SimulationInput, parameters.ToIParameters());
                });
            }
        });
    }
    
    #endregion
}
