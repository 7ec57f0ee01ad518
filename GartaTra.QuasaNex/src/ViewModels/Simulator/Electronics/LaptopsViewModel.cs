/*
 * Runs the laptop branch of the electronics simulator as a chain of six pickers, with a fixed
 * condition entry as the last. GetElectronicService loads one step's options per call, filtered by
 * the Id picked at the step before, so steps must be requested in order. NavigateToSimulationPage
 * then hands the chosen names and a catalog Id to the simulation input page.
 */
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics;

namespace GartaTra.QuasaNex.ViewModels.Simulator.Electronics;

public class LaptopsViewModel(INavigationService navigationService,
                              IAlertService alertService,
                              ILoadingService loadingService,
                              IUserSessionUseCases userSessionUseCases) : ElectronicsPageViewModel(navigationService,
                                                                                             alertService,
                                                                                             loadingService,
                                                                                             userSessionUseCases),
                                                                     ILaptopsViewModel
{

    #region Override methods

    /// <summary>
    /// Runs the base setup first. A non-empty Title means this instance was already set up, so on
    /// later calls the labels and visibility flags below are left as they are.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        if (!string.IsNullOrEmpty(Title))
        {
            return;
        }
        Title = AppResources.LaptopsSimulatorTitle;
        StepTitle = AppResources.LaptopDetailTitle;
        StepSubTitle = AppResources.LaptopDetailSubTitle;
        // Properties three to six start hidden; only their titles are set here.
        IsThirdPropertyVisible = false;
        ThirdPropertyTitle = AppResources.ItemVersionTitle;
        IsFourthPropertyVisible = false;
        FourthPropertyTitle = AppResources.ItemCapacityTitle;
        IsFifthPropertyVisible = false;
        FifthPropertyTitle = AppResources.LaptopRamTitle;
        IsSixthPropertyVisible = false;
        SixthPropertyTitle = AppResources.ItemConditionTitle;
    }

    /// <summary>
    /// Steps 1 to 5 each fetch a list. From step 2 on, the request carries the Id of the item
    /// picked at the previous step, or null if none was picked. For example, value 3 asks for
    /// processors of the model chosen at step 2.
    /// </summary>
    public override async Task<(ElectronicsSimulatorPropertiesData? Result, GenericErrorResponse? Error)> GetElectronicService(int value)
    {
        switch (value)
        {
            case 1:
                return await apiManager.GetLaptopMarca(AppResources.LaptopBrand);
            case 2:
                return await apiManager.GetLaptopModelo(AppResources.LaptopModel, FirstItemSelected?.Id);
            case 3:
                return await apiManager.GetLaptopProc(AppResources.LaptopProcessor, SecondItemSelected?.Id);
            case 4:
                return await apiManager.GetLaptopMemory(AppResources.LaptopMemory, ThirdItemSelected?.Id);
            case 5:
                return await apiManager.GetLaptopRam(AppResources.LaptopRam, FourthItemSelected?.Id);
            default:
                // Any other value, such as 6, 0 or a negative, fetches nothing. It fills the sixth
                // selection with the fixed condition entry, whose Id is empty, and returns a tuple
                // with both Result and Error null.
                SixthItemSelected = new Domain.Models.Simulator.CatalogData
                {
                    Name = AppResources.ElectronicsConditionDescription,
                    Value = AppResources.ElectronicsConditionValue,
                    Id = string.Empty
                };
                return default;
        }
    }

    public override Task NavigateToSimulationPage()
    {
        // The names are read now, when the call is made, and kept in step order; a step with no
        // pick becomes an empty string. CatalogId comes from the fifth selection, the last one
        // loaded from the catalog.
        var parameters = new Dictionary<string, object>
        {
            {"ScreenType", Domain.Enums.Simulator.ElectronicsType.Laptops},
            {"Parameters" , new List<string>
                            {
                                FirstItemSelected?.Name ?? String.Empty,
                                SecondItemSelected?.Name ?? String.Empty,
                                ThirdItemSelected?.Name ?? String.Empty,
                                FourthItemSelected?.Name ?? String.Empty,
                                FifthItemSelected?.Name ?? String.Empty,
                                SixthItemSelected?.Name ?? String.Empty
                            }
            },
            { "CatalogId", FifthItemSelected?.Id ?? string.Empty},
            { "Category", Abbreviation}
        };

        return ExecuteTaskSafely(async () =>
        {
            await SetAnalytics(AppResources.LaptopsTitle);

            // With no navigation service, analytics are still recorded but the page does not
            // change.
            if (NavigationService is not null)
            {
                // The page change is marshalled to the main thread.
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await NavigationService.GoTo(PageType.SimulationInput, parameters.ToIParameters());
                });
            }
        });
    }
    #endregion
}
