/*
 * Backs the simulator page by holding one child view model per asset category, the selected view
 * index and a logged-in flag for the view to bind to. The constructor builds every child with the
 * same shared services, and only the electronics child also gets the session use cases. Each
 * navigation to the page starts a session lookup that is not awaited and sets the flag when it
 * completes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;

namespace GartaTra.QuasaNex.ViewModels.Simulator
{
    public partial class SimulatorPageViewModel : BasePageViewModel, ISimulatorPageViewModel
    {
        [ObservableProperty]
        private IJewelsViewViewModel _jewelsViewViewModel;

        [ObservableProperty]
        private IWatchesViewViewModel _watchesViewViewModel;

        [ObservableProperty]
        private ICoinsViewViewModel _coinsViewViewModel;

        [ObservableProperty]
        private ICarsViewViewModel _carsViewViewModel;

        [ObservableProperty]
        private IElectronicsViewViewModel _electronicsViewViewModel;

        [ObservableProperty]
        private int _selectedViewIndex = 0;


        /// <summary>
        /// Stays false until a session lookup started by OnNavigatedTo completes.
        /// </summary>
        [ObservableProperty]
        private bool _isLogged = false;

        private readonly IUserSessionUseCases _userSessionUseCases;

        public SimulatorPageViewModel(INavigationService navigationService, ILoadingService loadingService, IAlertService alertService, IUserSessionUseCases userSessionUseCases)
            : base(navigationService, alertService, loadingService)
        {
            JewelsViewViewModel = new JewelsViewViewModel(navigationService, loadingService, alertService);
            WatchesViewViewModel = new WatchesViewViewModel(navigationService, loadingService, alertService);
            CoinsViewViewModel = new CoinsViewViewModel(navigationService, loadingService, alertService);
            CarsViewViewModel = new CarsViewViewModel(navigationService, loadingService, alertService);
            ElectronicsViewViewModel = new ElectronicsViewViewModel(navigationService, loadingService, alertService, userSessionUseCases);
            Title = AppResources.SimulatorTitle;
            _userSessionUseCases = userSessionUseCases;
        }

        private async Task<bool> HasActiveSession()
        {
            var (success, idClient) = await _userSessionUseCases.GetIdClient();
            // Both a successful lookup and a non-empty client id are required, so success with an
            // empty id still leaves IsLogged false.
            IsLogged = success && !string.IsNullOrEmpty(idClient);
            // Returns only the lookup's success, which can be true while IsLogged is false.
            return success;
        }

        public override void OnNavigatedTo()
        {
            base.OnNavigatedTo();
            // Discarding the task lets navigation continue without waiting, and exceptions from
            // the lookup are not observed here.
            _ = HasActiveSession();
        }
    }
}
