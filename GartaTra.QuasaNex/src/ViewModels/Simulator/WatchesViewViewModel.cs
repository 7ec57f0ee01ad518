/*
 * Holds the watches screen's two tab view models, gold and brand, together with the index of the
 * selected tab.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.ApplicationModel;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Models.Simulator;
using Maui.Tabs.Models;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;

namespace GartaTra.QuasaNex.ViewModels.Simulator;

public partial class WatchesViewViewModel : BasePageViewModel, IWatchesViewViewModel
{
    [ObservableProperty] private IWatchGoldViewViewModel _watchGoldViewViewModel;
    [ObservableProperty] private IWatchBrandViewViewModel _watchBrandViewViewModel;
    [ObservableProperty] private int _selectedViewIndex;

    public WatchesViewViewModel(
        INavigationService navigationService,
        ILoadingService loadingService,
        IAlertService alertService) : base(navigationService, alertService, loadingService)
    {
        // Both tabs are constructed directly with the same navigation, loading and alert services
        // this view model receives, so all three share those instances.
        WatchGoldViewViewModel = new WatchGoldViewViewModel(navigationService, loadingService, alertService);
        WatchBrandViewViewModel = new WatchBrandViewViewModel(navigationService, loadingService, alertService);
    }
}
