/*
 * Drives the electronics pawn simulator screen. On first initialization it shows a loading popup
 * and fetches the sub-branch registries in the background, then stores them on the main thread.
 * Once registries exist, the open-form command maps the chosen electronics type to a registry
 * abbreviation, reports an analytics event and navigates to the sub-branch page. The registry list
 * is the shared state: it gates both the re-fetch in Initialize and whether the command can
 * execute, so it must be loaded before the form can open.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.QuasaNex.Extensions;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Enums.Simulator;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.Legacy.Extensions;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.Services.Models.Originacion;
using GartaTra.UI.Popups;
using Mopups.Services;
using System.ComponentModel;

namespace GartaTra.QuasaNex.ViewModels.Simulator
{
    public partial class ElectronicsViewViewModel : BasePageViewModel, IElectronicsViewViewModel
    {
        readonly IApiManager apiManager;
        private List<ElectronicsSimulatorPropertiesBase.RegistryElectronic> _registryElectronics = [];
        private readonly IUserSessionUseCases _userSessionUseCases;

        public List<ElectronicsSimulatorPropertiesBase.RegistryElectronic> RegistryElectronics
        {
            get => _registryElectronics;
            set => SetProperty(ref _registryElectronics, value);
        }

        public string ScreenSource => "https://www.pawnlender.example/storage/pantallas.png";

        public string LaptopSource => "https://www.pawnlender.example/storage/laptops.png";

        public string ConsoleSource => "https://www.pawnlender.example/storage/consolas.png";

        public string PhoneSource => "https://www.pawnlender.example/storage/celulares.png";

        public string TabletSource => "https://www.pawnlender.example/storage/tablets.png";

        [ObservableProperty]
        string _abbreviation = string.Empty;

        [ObservableProperty]
        int _selectedElectronicType;

        [ObservableProperty]
        ElectronicsType _screenType;

        [ObservableProperty]
        bool _viewEnabled = true;

        /// <summary>
        /// Read once at construction from the stored preference, defaulting to false when the key
        /// has never been saved.
        /// </summary>
        [ObservableProperty]
        bool _dontShowAgain = Preferences.Get("DontShowModalInfoSimulator", false);

        public ElectronicsViewViewModel(
            INavigationService navigationService,
            ILoadingService loadingService,
            IAlertService alertService,
            IUserSessionUseCases userSessionUseCases) : base(navigationService, alertService, loadingService)
        {
            _userSessionUseCases = userSessionUseCases;
            Title = AppResources.ElectronicsSimulatorTitle;
            // Resolved from the DependencyService locator, not from the constructor parameters.
            this.apiManager = DependencyService.Get<IApiManager>();
        }

        public override void Initialize()
        {
            base.Initialize();
            // A loaded list skips the fetch; after a failed or empty load the list stays empty, so
            // the next Initialize fetches again.
            if (RegistryElectronics.Count > 0)
            {
                return;
            }
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await MopupService.Instance.PushAsync(new LoadingPopup());
                // Task.Run moves the fetch off the UI thread, which is why GetSubBranches marshals
                // its property updates back to the main thread. The popup is popped only after the
                // fetch finishes, and GetSubBranches catches its own exceptions.
                await Task.Run(GetSubBranches);
                await MopupService.Instance.PopAsync();
            });
        }

        private bool CanOpenElectronicsForm()
        {
            return RegistryElectronics.Count > 0;
        }

        [RelayCommand(CanExecute = nameof(CanOpenElectronicsForm))]
        private Task OpenElectronicsForm()
        {
            return ExecuteTaskSafely(async () =>
            {
                // SelectedElectronicType is a plain int from the view; the cast does not check it,
                // so a value outside the enum yields no match in TrySetAbbreviation and the generic
                // alert.
                ScreenType = (ElectronicsType)SelectedElectronicType;
                // Without a client id the user gets the generic alert even when a matching
                // abbreviation exists, and TrySetAbbreviation is never called.
                var (hasClient, idClient) = await _userSessionUseCases.GetIdClient();

                if (hasClient && TrySetAbbreviation())
                {
                    ReportAnalytics("simulador_empeno", new Dictionary<string, object?>()
                    {
                        { "step", GetElectronicsTypeTitle() },
                        { "user_id", idClient ?? string.Empty },
                        { "screen_name", Title ?? string.Empty }
                    });

                    // The keys are the property names "Abbreviation" and "ScreenType", which the
                    // target page must read under exactly these names.
                    var parameters = new Dictionary<string, object>
                    {
                        { nameof(Abbreviation), Abbreviation },
                        { nameof(ScreenType), ScreenType }
                    };

                    if (NavigationService is not null)
                    {
                        await  MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            await NavigationService.GoTo(PageType.ElectronicSimularSubbranch, parameters.ToIParameters());
                        });
                    }
                }
                else
                { 
                    HandleAlertError(AppResources.GenericAlertMessage);
                }
            });
        }

        private bool TrySetAbbreviation()
        {
            foreach (var registry in RegistryElectronics)
            {
                // This is an exact, case-sensitive string comparison against the enum's
                // description. With duplicate descriptions, the first registry in list order wins.
                if (registry.Description.Equals(ScreenType.GetDescription()))
                {
                    Abbreviation = registry.Abreviatura;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlisted enum values fall through the switch, so the analytics step becomes an empty
        /// string.
        /// </summary>
        private string GetElectronicsTypeTitle()
        {
            string result = string.Empty;
            switch (ScreenType)
            {
                case ElectronicsType.Screens:
                    result = AppResources.ScreensTitle;
                    break;
                case ElectronicsType.Laptops:
                    result = AppResources.LaptopsTitle;
                    break;
                case ElectronicsType.Phones:
                    result = AppResources.PhonesTitle;
                    break;
                case ElectronicsType.Tablets:
                    result = AppResources.TabletsTitle;
                    break;
                case ElectronicsType.Consoles:
                    result = AppResources.ConsolesTitle;
                    break;
            }
            return result;
        }

        private async Task GetSubBranches()
        {
            try
            {
                var (response, error) = await apiManager.GetSubRamos("App_Exp_Prend_SubRamos");

                // A null response with no error makes this test false, because null == 0 is false.
                // Execution then falls through, and the null check below leaves the view unchanged
                // with no alert.
                if (error is not null || response?.Registries.Count == 0)
                {
                    // An empty or failed load disables the whole view, not just the command.
                    await MainThread.InvokeOnMainThreadAsync(() => ViewEnabled = false);
                    HandleAlertError(error?.Description ?? AppResources.GenericAlertMessage);
                    return;
                }

                if (response is not null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        RegistryElectronics = response.Registries;
                        ViewEnabled = RegistryElectronics.Count > 0;
                        // This makes the toolkit re-run CanOpenElectronicsForm now that the list
                        // has changed. Without it, the command would keep the disabled state it
                        // had while the list was empty.
                        OpenElectronicsFormCommand?.NotifyCanExecuteChanged();
                    });
                }
            }
            catch (Exception e)
            {
                // Any exception during the fetch, including one from the API call itself, is
                // logged and shown as an alert. The view keeps its previous enabled state.
                LogReporter.Report(e);
                HandleAlertError(e.Message);
            }
        }
    }
}
