/*
 * Drives the tablet variant of the electronics simulator. It sets the screen titles and which
 * property pickers start hidden, then loads each step's catalog from the API manager, keyed by the
 * item chosen in the step before. Brand feeds model, model feeds size, and size feeds memory. At
 * the end it packs the selections into parameters for the simulation calendar page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GartaTra.QuasaNex.Extensions;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Enums.Simulator;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics;
using GartaTra.Domain.Models.Simulator;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Services.Models.Originacion;
using Microsoft.Maui.ApplicationModel;

namespace GartaTra.QuasaNex.ViewModels.Simulator.Electronics
{
    public class TabletsViewModel : ElectronicsPageViewModel, ITabletsViewModel
    {
        public TabletsViewModel
        (
            INavigationService navigationService,
            IAlertService alertService,
            ILoadingService loadingService,
            IUserSessionUseCases userSessionUseCases
        ) : base(navigationService, alertService, loadingService, userSessionUseCases)
        { }

        public override void Initialize()
        {
            base.Initialize();

            // A non-empty Title means setup already ran, so later calls keep the current titles
            // and visibility flags; base.Initialize still runs every time.
            if (!string.IsNullOrEmpty(Title))
                return;

            Title = AppResources.TabletsSimulatorTitle;
            StepTitle = AppResources.TabletDetailTitle;
            StepSubTitle = AppResources.TabletDetailSubTitle;
            // The third to fifth pickers start hidden, but each gets its title here.
            IsThirdPropertyVisible = false;
            ThirdPropertyTitle = AppResources.SizeTitle;
            IsFourthPropertyVisible = false;
            FourthPropertyTitle = AppResources.ItemCapacityTitle;
            IsFifthPropertyVisible = false;
            FifthPropertyTitle = AppResources.ItemConditionTitle;
        }

        public override async Task<(ElectronicsSimulatorPropertiesData?, GenericErrorResponse?)> GetElectronicService(int value)
        {
            // value is the step number; a null previous selection passes a null Id to the API
            // manager, and values outside 1–5 return default, meaning no data and no error.
            switch (value)
            {
                case 1:
                    return await apiManager.GetTabletMarca(AppResources.TabletBrands);
                case 2:
                    return await apiManager.GetTabletModelo(AppResources.TabletModels, FirstItemSelected?.Id);
                case 3:
                    return await apiManager.GetTabletTamano(AppResources.TabletSizes, SecondItemSelected?.Id);
                case 4:
                    return await apiManager.GetTabletMemoria(AppResources.TabletRam, ThirdItemSelected?.Id);
                case 5:
                    // Step 5 calls no service: condition is fixed to one resource-defined choice
                    // with an empty Id, and the break leads to returning default.
                    FifthItemSelected = new CatalogData { Name = AppResources.ElectronicsConditionDescription, Value = AppResources.ElectronicsConditionValue, Id = "" };
                    break;
            }

            return default;
        }

        public override Task NavigateToSimulationPage()
        {
            // Parameters always holds five names in step order, with empty strings for missing
            // selections; CatalogId comes from the fourth (memory) selection.
            var parameters = new Dictionary<string, object>
            {
                { "ScreenType", ElectronicsType.Tablets },
                { "Parameters", new List<string> { FirstItemSelected?.Name ?? string.Empty, SecondItemSelected?.Name ?? string.Empty, ThirdItemSelected?.Name ?? string.Empty, FourthItemSelected?.Name ?? string.Empty, FifthItemSelected?.Name ?? string.Empty } },
                { "CatalogId", FourthItemSelected?.Id ?? string.Empty},
                { "Category",  Abbreviation }
            };

            // Analytics is recorded before navigating, and navigation runs on the main thread only
            // when NavigationService is set.
            return ExecuteTaskSafely(async () =>
            {
                await SetAnalytics(AppResources.ScreensTitle);
                if (NavigationService is not null)
                    await MainThread.InvokeOnMainThreadAsync(async () => await NavigationService.GoTo(PageType.SimulationCalendar, parameters.ToIParameters()));
            });
        }
    }
}
