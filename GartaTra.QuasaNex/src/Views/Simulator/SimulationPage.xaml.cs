/*
 * Shows the simulation screen bound to the injected view model and adapts its layout to scrolling
 * and remote settings. Construction starts loading remote config for two reminder labels, and each
 * appearance hands the page content to the view model when it is a SimulationPageViewModel.
 * Scrolling past a threshold swaps the header and two buttons for the terms button.
 */
using Microsoft.Maui.Controls.Internals;
using GartaTra.QuasaNex.ViewModels.Simulator;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Modals;
using GartaTra.UI.Extensions;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Simulator;

public partial class SimulationPage : PageRootEltenor
{
    private int LastY; 
    
	public SimulationPage(ISimulationPageViewModel simulationPageViewModel)
	{
		// Assigned before InitializeComponent so the XAML bindings find the view model as their
		// elements are created.
		BindingContext = simulationPageViewModel;
		
		InitializeComponent();

		// The returned task is not awaited, so the constructor returns before the labels are
		// filled.
		SettingFirebaseRemoteConfig();
	}
	
	protected override void OnAppearing()
	{
		base.OnAppearing();
		(BindingContext as SimulationPageViewModel)?.SetAlertContent(Content);
	}
	
	private void ScrollViewScrolled(object sender, ScrolledEventArgs e)
	{
		var scrollView = (ScrollView)sender;
		if (scrollView != null)
		{
			if (scrollView.ContentSize.Height != 0)
			{
				if (scrollView.ContentSize.Width != 0)
				{
					// Convert.ToInt32 rounds to nearest, ties to even: ScrollY 50.6 gives 51 and
					// hides the header, while 50.5 gives 50 and keeps it shown.
					int newY = Convert.ToInt32(e.ScrollY);
					if (newY > 50)
					{
						header.IsVisible = false;
						pawnButton.IsVisible = false;
						sendButton.IsVisible = false;
						pawnButton.HeightRequest = 0;
						sendButton.HeightRequest = 0;
						termsButton.HeightRequest = 48;
						termsButton.IsVisible = true;
					}
					else
					{
						header.IsVisible = true;
						pawnButton.IsVisible = true;
						sendButton.IsVisible = true;
						pawnButton.HeightRequest = 48;
						sendButton.HeightRequest = 48;
						termsButton.HeightRequest = 0;
						termsButton.IsVisible = false;

					}

					LastY = newY;
				}
			}
		}
	}
	
	protected override async Task SettingFirebaseRemoteConfig()
	{
		var simulatorViewsRemoteConfig = await GetSettingsRemoteConfig<SimulatorViewsRemoteConfig>();
		if (simulatorViewsRemoteConfig != null)
		{
			if (simulatorViewsRemoteConfig.RemindSuccessSimulation != null )
			{
				var remindSuccessSimulation = simulatorViewsRemoteConfig.RemindSuccessSimulation;
				if (remindSuccessSimulation != null)
				{
					// Both labels change only when title and content are both present.
					if (remindSuccessSimulation.Content != null && remindSuccessSimulation.Title != null)
					{
						contentRemindLbl.SetRemoteConfig(simulatorViewsRemoteConfig.RemindSuccessSimulation.Title);
						contentBodyLbl.SetRemoteConfig(simulatorViewsRemoteConfig.RemindSuccessSimulation.Content);					
					}
				}
			}
			
		}
	}	
	
	protected override void OnSafeAreaChanged(Thickness safeArea)
	{
		base.OnSafeAreaChanged(safeArea);
		Padding = safeArea;
	}
}
