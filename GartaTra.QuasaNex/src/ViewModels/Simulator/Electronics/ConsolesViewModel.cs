/*
 * View model for the console price simulator. Initialize sets the screen labels.
 * GetElectronicService maps each step number to a catalog request, filtered by the item picked in
 * the step before. NavigateToSimulationPage packs the selected names and ids into navigation
 * parameters for the result page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using GartaTra.QuasaNex.Extensions;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Enums.Simulator;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics;
using GartaTra.Domain.Models.Simulator;
using GartaTra.Legacy.Extensions;
using GartaTra.Legacy.Services.Models.Originacion;

namespace GartaTra.QuasaNex.ViewModels.Simulator.Electronics
{
	public class ConsolesViewModel : ElectronicsPageViewModel, IConsolesViewModel
	{
		public ConsolesViewModel(INavigationService navigationService, IAlertService alertService, ILoadingService loadingService, IUserSessionUseCases userSessionUseCases) : base(navigationService, alertService, loadingService, userSessionUseCases)
		{
		}

		public override void Initialize()
		{
			base.Initialize();

			// Once Title holds a value the labels below are kept, so repeated calls only rerun the
			// base initialization.
			if (!string.IsNullOrEmpty(Title))
			{
				return;
			}

			Title = AppResources.ConsolesSimulatorTitle;
			StepTitle = AppResources.ConsoleDetailTitle;
			StepSubTitle = AppResources.ConsoleDetailSubTitle;
			IsThirdPropertyVisible = false;
			ThirdPropertyTitle = AppResources.ItemVersionTitle;
			IsFourthPropertyVisible = false;
			FourthPropertyTitle = AppResources.ItemConditionTitle;
		}

		public override async Task<(ElectronicsSimulatorPropertiesData? Result, Legacy.Models.GenericErrorResponse? Error)> GetElectronicService(int value)
		{
			switch (value)
			{
				// Steps 2 and 3 pass the Id of the previous selection, which is null when nothing
				// was picked.
				case 1:
					return await apiManager.GetGameMarca(AppResources.ConsoleBrands);
				case 2:
					return await apiManager.GetGameModelo(AppResources.ConsoleModels, FirstItemSelected?.Id);
				case 3:	
					return await apiManager.GetGameVersion(AppResources.ConsoleVersions, SecondItemSelected?.Id);
				case 4:
					// Step 4 sends no request and fills the fourth selection with a fixed
					// condition entry. Like any value outside 1–4, it then returns (null, null).
					FourthItemSelected = new CatalogData { Name =  AppResources.ElectronicsConditionDescription, Value = AppResources.ElectronicsConditionValue, Id ="" };
					break;	
			}

			return (null, null);
		}

		public override Task NavigateToSimulationPage()
		{
			// Missing selections become empty strings. CatalogId comes from the third selection.
			var parameters = new Dictionary<string, object>
			{
				{ "ScreenType", ElectronicsType.Consoles },
				{ "Parameters", new List<string> { FirstItemSelected?.Name ?? string.Empty, SecondItemSelected?.Name ?? string.Empty, ThirdItemSelected?.Name ?? string.Empty, FourthItemSelected?.Name ?? string.Empty} },
				{ "CatalogId", ThirdItemSelected?.Id ?? string.Empty},
				{"Category",  this.Abbreviation }
			};

			// The parameters are captured by DisplayPage, so they hold the selections at the
			// moment of this call.
			return ExecuteTaskSafely(DisplayPage);

			async Task DisplayPage()
			{
				await SetAnalytics(AppResources.ConsolesTitle);

				if (NavigationService != null)
				{
					// Navigation is sent to the main thread because it changes the UI.
					await MainThread.InvokeOnMainThreadAsync(() =>
						NavigationService.GoTo(PageType.SimulatorResult, parameters.ToIParameters())
					);
				}
			}
		}
	}
}
