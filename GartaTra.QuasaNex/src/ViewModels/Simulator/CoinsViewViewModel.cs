/*
 * Drives a coin-and-weight simulator screen: Initialize loads the family and coin-type catalogs
 * from the API manager once, LoadCoinsType switches the form between a coin-type picker with
 * quantity (family id 1) and a weight field (any other family), and the change handlers filter and
 * validate what the user types. Every handler that touches a selection or an input asks
 * OpenPaymentSchemeCommand to re-evaluate CanOpenPaymentScheme, so the button state follows the
 * form. Running the command records analytics and navigates to the payment scheme page with the
 * current values. Most state changes are posted to the main thread because bound properties and
 * collections are also updated from background work.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.RegularExpressions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.QuasaNex.Extensions;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.Domain.Models.Simulator;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.UI.Popups;
using Mopups.Services;
using DeviceInfo = Microsoft.Maui.Devices.DeviceInfo;
using DependencyService = Microsoft.Maui.Controls.DependencyService;

namespace GartaTra.QuasaNex.ViewModels.Simulator
{
    public partial class CoinsViewViewModel : BasePageViewModel, ICoinsViewViewModel
    {

        #region Private Properties
        /// <summary>
        /// Resolved from the MAUI DependencyService in the constructor rather than passed in, and
        /// used only by LoadCatalogs for the two catalog requests.
        /// </summary>
        private readonly IApiManager apiManager;
        #endregion

        /// <summary>
        /// Sent as the screen_name analytics value in OpenPaymentScheme.
        /// </summary>
        public override string ScreenName => "SIMULADOR_MONEDAS";

        /// <summary>
        /// Valor para verificar si se debe mostrar o ocultar el campo del peso
        /// </summary>
        [ObservableProperty]
        private bool _isWeightVisible;

        /// <summary>
        /// Valor para verificar si tipo de monedas seleccionado es válido
        /// </summary>
        [ObservableProperty]
        private bool _isValidCoinType;

        /// <summary>
        /// Valor para verificar si el peso de las alhajas es válido
        /// </summary>
        [ObservableProperty]
        private bool _isValidWeight;

        /// <summary>
        /// Valor para saber si la cantidad de monedas no es negativa
        /// </summary>
        [ObservableProperty]
        private bool _isValidQuantity;

        /// <summary>
        /// Valor para saber si la familia fue seleccionada correctamente
        /// </summary>
        [ObservableProperty]
        private bool _isValidFamily;

        /// <summary>
        /// Cantidad de monedas
        /// </summary>
        [ObservableProperty]
        private string _quantity = string.Empty;

        /// <summary>
        /// Peso en gramos de las alhajas o monedas
        /// </summary>
        [ObservableProperty]
        private string _weight = string.Empty;

        /// <summary>
        /// Vacia el error del picker de la familia
        /// </summary>
        [ObservableProperty]
        private string _errorFamily = string.Empty;

        /// <summary>
        /// Vacia el error del picker del tipo de la moneda
        /// </summary>
        [ObservableProperty]
        private string _errorCoinType = string.Empty;

        /// <summary>
        /// Vacia el error del peso
        /// </summary>
        [ObservableProperty]
        private string _errorWeight = string.Empty;

        /// <summary>
        /// Vacia el error de la cantidad de monedas
        /// </summary>
        [ObservableProperty]
        private string _errorQuantity = string.Empty;

        /// <summary>
        /// Valor para verificar si se debe mostrar o ocultar el picker del tipo de moneda
        /// </summary>
        [ObservableProperty]
        private bool _isCoinTypeVisible = true;

        /// <summary>
        /// Lista de las familias
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<Family> _families = [];

        /// <summary>
        /// Lista de los tipos de monedas
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<Coin> _coins = [];

        /// <summary>
        /// Constructor
        /// </summary>
        public CoinsViewViewModel(
            INavigationService navigationService,
            ILoadingService loadingService,
            IAlertService alertService)
            : base(navigationService, alertService, loadingService)
        {
            // The API manager comes from the service locator, so it is fetched here instead of
            // arriving with the constructor parameters that go to the base class.
            apiManager = DependencyService.Get<IApiManager>();
            InitializeErrorAlert();
            // The form starts in coin mode; LoadCoinsType switches to weight mode once a family
            // other than id 1 is chosen.
            IsCoinTypeVisible = true;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Families is only filled by LoadCatalogs and never cleared, so a non-empty list means
            // the catalogs were already loaded, and revisiting the page skips both the request and
            // the loading popup.
            if (Families.Count > 0) return;
            // The popup push, the load and the pop run in this order on the main thread, so the
            // popup stays up until LoadCatalogs finishes, including when it stops early on a
            // catalog error or catches an exception.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await MopupService.Instance.PushAsync(new LoadingPopup(), true);
                await Task.Run(LoadCatalogs);
                await MopupService.Instance.PopAsync();
            });
        }

        #region Private Methods

        /// <summary>
        /// Verifica si el botón del simulador es posible seleccionarse
        /// </summary>
        /// <returns></returns>
        private bool CanOpenPaymentScheme()
        {
            // Coin mode: the weight flag is reset so a previously valid weight cannot enable the
            // button, and the result needs a family, a coin type and a digits-only quantity.
            if (IsCoinTypeVisible)
            {
                IsValidWeight = false;
                // CheckValidQuantity posts its work to the main thread, so the IsValidQuantity
                // read on the next line is the value from the last completed check; the refreshed
                // value applies to later evaluations.
                CheckValidQuantity(Quantity);
                return SelectedFamily != null && SelectedCoin != null && IsValidQuantity;
            }
            // Weight mode: an empty weight always disables the button; otherwise quantity validity
            // is cleared and the result needs a family plus IsValidWeight as last set by
            // CheckValidWeight, so "12.5" can enable the button while "1234" cannot.
            if (!string.IsNullOrEmpty(Weight))
            {
                IsValidQuantity = false;
                CheckValidWeight(Weight);
                return SelectedFamily != null && IsValidWeight;
            }
            return false;
        }

        /// <summary>
        /// Abre la ventana del simulador
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanOpenPaymentScheme))]
        private async Task OpenPaymentScheme()
        {
            // Analytics always carry Quantity, even in weight mode, where it may hold an earlier
            // entry or be empty; missing family and coin names fall back to empty strings.
            ReportAnalytics("calculadora_monedas", new Dictionary<string, object>
            {
                {"platform", DeviceInfo.Platform.ToString()},
                {"screen_name", ScreenName},
                {"familia", SelectedFamily?.Name ?? string.Empty},
                {"tipo", SelectedCoin?.Name ?? string.Empty},
                {"cantidad_monedas", Quantity}
            });
            // Whether Weight is empty decides the header and weight: Quantity "5" with no weight
            // gives Header "5 monedas" and Weight "1", while Weight "12.5" gives Header "12.5
            // gramos" and Weight "12.5". Fixed values fill the remaining keys, and missing family
            // or coin ids become 0.
            var parameters = new Dictionary<string, object>
            {
                { "FromView", "CoinsView"},
                { "Header", string.IsNullOrEmpty(Weight) ? Quantity + " monedas" : Weight + " gramos" },
                { "SubHeader", SelectedFamily?.Name ?? string.Empty},
                { "Weight", string.IsNullOrEmpty(Weight) ? "1" : Weight },
                { "MaterialDescription", string.Empty },
                { "CaratageDescription", "0"},
                { "ConditionAbbreviation", string.Empty},
                { "SubBranch", 0},
                { "Cost", 0},
                {"FamilyId", SelectedFamily?.FamilyId ?? 0},
                {"TypeId", SelectedCoin?.TypeId ?? 0},
                {"Quantity", Quantity },

            };
            // Navigation runs inside the base class's ExecuteTaskSafely and is skipped when no
            // navigation service is available.
            await ExecuteTaskSafely(async () =>
            {
                if (NavigationService is null) return;
                await MainThread.InvokeOnMainThreadAsync(async () =>
                    await NavigationService.GoTo(PageType.PaymentSchemeView, parameters.ToIParameters()));
            });
        }

        #endregion

        #region Public Methods 

        [RelayCommand]
        private async Task OpenInfo()
        {
            // The help bottom sheet is built from localized resource strings; IconSource holds a
            // single glyph character.
            var popup = new HelpInformationBottomSheetEltenor
            {
                IconSource = "\uE949",
                Title = AppResources.HelpInfoTitle,
                Description = AppResources.HelpInfoDescriptionTitle,
                Sample1 = AppResources.HelpInfoSample1,
                Sample2 = AppResources.HelpInfoSample2
            };
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // When NavigationService is null, the popup is simply not shown.
                if (NavigationService is not null) await NavigationService.ShowPopup(popup);
            });
        }

        /// <summary>
        /// Carga los catalogos necesario
        /// </summary>
        public async Task LoadCatalogs()
        {
            // The whole load runs on a thread-pool thread and touches bound properties and
            // collections only through MainThread.InvokeOnMainThreadAsync. Families load first and
            // coin types second; any failure in the family step returns before coin types are
            // requested, leaving Coins empty.
            await Task.Run(async () =>
            {
                try
                {
                    // An error object marks the family picker invalid and shows the
                    // catalog-loading message; a null response or null Registries does the same in
                    // the else branch.
                    var (response, errorCatalog) = await apiManager.GetCatalogMonedasRangos();
                    if (errorCatalog != null)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            IsValidFamily = false;
                            ErrorFamily = AppResources.LoadingErrorCatalog;
                        });
                        return;
                    }
                    if (response?.Registries != null)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            IsValidFamily = true;
                            ErrorFamily = string.Empty;
                            // Items are appended to the existing collection without clearing it.
                            // Registries without ExpPrendaria are skipped, and any exception from
                            // Convert.ToInt32 on an Id lands in the catch below.
                            foreach (var registry in response.Registries)
                            {
                                if (registry.ExpPrendaria is null) continue;
                                Families.Add(new Family
                                {
                                    Name = registry.ExpPrendaria.Description,
                                    FamilyId = Convert.ToInt32(registry.ExpPrendaria.Id)
                                });
                            }

                        });
                    }
                    else
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            IsValidFamily = false;
                            ErrorFamily = AppResources.LoadingErrorCatalog;
                        });
                        return;
                    }

                    (CoinCatalogRange? coinTypes, GenericErrorResponse? coinTypesError) = await apiManager.GetCatalogMonedasTipos();
                    // Coin types follow the same pattern on their own flags, so a failure here
                    // leaves the already loaded families and their valid state in place.
                    if (coinTypesError != null)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            IsValidCoinType = false;
                            ErrorCoinType = AppResources.LoadingErrorCatalog;
                        });
                        return;
                    }
                    if (coinTypes != null && coinTypes.Registries != null)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            IsValidCoinType = true;
                            ErrorCoinType = string.Empty;
                            foreach (var registry in coinTypes.Registries)
                            {
                                if (registry.ExpPrendaria is null) continue;
                                // Each coin gets FamilyId 0, so the coin list is not tied to any
                                // family here.
                                Coins.Add(new Coin
                                {
                                    TypeId = Convert.ToInt32(registry.ExpPrendaria.Id),
                                    Name = registry.ExpPrendaria.Description,
                                    FamilyId = 0
                                });
                            }
                        });
                    }
                    else
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            IsValidCoinType = false;
                            ErrorCoinType = AppResources.LoadingErrorCatalog;
                        });
                        return;
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions from either request or from the conversions are logged and shown
                    // as a generic alert; whatever was added to the collections before the
                    // exception stays there.
                    LogReporter.Report(ex);
                    HandleAlertError(AppResources.GenericAlertMessage);
                }
            });
        }

        /// <summary>
        /// Carga los controles del selector del tipo de moneda, peso y cantidad de monedas
        /// </summary>
        private void LoadCoinsType()
        {
            //si SelectedFamily es dinero carga el picker del tipo de moneda
            //sino aparece el input del peso
            if (SelectedFamily?.FamilyId == 1)
            {
                // Family id 1 selects coin mode: the coin picker is shown, and the weight field is
                // hidden and its text cleared, so CanOpenPaymentScheme does not see a leftover
                // weight. Setting SelectedCoin to null raises OnSelectedCoinChanged, which
                // re-evaluates the command.
                IsCoinTypeVisible = true;
                IsWeightVisible = false;
                SelectedCoin = null;
                Weight = string.Empty;
            }
            else
            {
                // Any other family, or no family at all, selects weight mode; the coin is cleared,
                // but Quantity keeps its text and an existing Weight is kept for the new family.
                IsCoinTypeVisible = false;
                IsWeightVisible = true;
                SelectedCoin = null;
            }
        }

        /// <summary>
        /// Verifica si el peso ingresado es correcto
        /// </summary>
        /// <param name="weight"></param>
        private void CheckValidWeight(string weight)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Accepts up to three integer digits and an optional point followed by one or two
                // decimals: "12.5" and ".75" pass, while "1234", "1." and "12.345" fail and set
                // the jewel weight error. The check is posted to the main thread, so callers see
                // the result only after it runs.
                Regex regex = new Regex(@"^([0-9]{0,3})(\.[0-9]{1,2})?$", RegexOptions.None, TimeSpan.FromMilliseconds(100));
                IsValidWeight = regex.IsMatch(weight);
                ErrorWeight = IsValidWeight ? string.Empty : AppResources.JewelsWeightError;
            });
        }

        /// <summary>
        /// Verifica si la cantidad de monedas es correcto
        /// </summary>
        /// <param name="quantity"></param>
        private void CheckValidQuantity(string quantity)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Only an unbroken run of digits passes, so "5" is valid, while "" or "1.5" sets
                // the no-decimals error.
                Regex regex = new Regex(@"^\d+$", RegexOptions.None, TimeSpan.FromMilliseconds(100));
                IsValidQuantity = regex.IsMatch(quantity);
                ErrorQuantity = IsValidQuantity ? string.Empty : AppResources.DontAcceptDecimalsError;
            });
        }

        #endregion

        #region Partial Properties

        /// <summary>
        /// Familia seleccionada
        /// </summary>
        // ReSharper disable once MemberCanBePrivate.Global
        [ObservableProperty]
        private Family? _selectedFamily;
        /// <summary>
        /// LoadCoinsType and the re-evaluation run together on the main thread, so the command is
        /// checked against the mode the new family selects.
        /// </summary>
        partial void OnSelectedFamilyChanged(Family? value)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                LoadCoinsType();
                if (OpenPaymentSchemeCommand is null) return;
                OpenPaymentSchemeCommand.NotifyCanExecuteChanged();
            });
        }


        /// <summary>
        /// Moneda seleccionada
        /// </summary>
        // ReSharper disable once MemberCanBePrivate.Global
        [ObservableProperty]
        private Coin? _selectedCoin;
        /// <summary>
        /// Selecting or clearing a coin type only needs the button state refreshed.
        /// </summary>
        partial void OnSelectedCoinChanged(Coin? value)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (OpenPaymentSchemeCommand is null) return;
                OpenPaymentSchemeCommand.NotifyCanExecuteChanged();
            });
        }

        /// <summary>
        /// The toolkit calls this one-argument overload and the two-argument overload below on
        /// every Quantity change, so both run; this one only refreshes the button.
        /// </summary>
        partial void OnQuantityChanged(string value)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (OpenPaymentSchemeCommand is null) return;
                OpenPaymentSchemeCommand.NotifyCanExecuteChanged();
            });
        }
        partial void OnQuantityChanged(string oldValue, string newValue)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Digits-only text is validated and refreshes the button. Non-empty text with
                // anything else, such as "1a" or "2.5", is reverted to the previous value, which
                // raises these handlers again with that value. Empty text is let through so the
                // field can be cleared.
                Regex digitsOnlyRegex = new Regex(@"(^\d+$)", RegexOptions.None, TimeSpan.FromMilliseconds(100));
                if (digitsOnlyRegex.IsMatch(newValue))
                {
                    CheckValidQuantity(newValue);
                    if (OpenPaymentSchemeCommand is null) return;
                    OpenPaymentSchemeCommand.NotifyCanExecuteChanged();
                    return;
                }
                if (!string.IsNullOrEmpty(newValue))
                {
                    Quantity = oldValue ?? string.Empty;
                    return;
                }
                if (OpenPaymentSchemeCommand is null) return;
                OpenPaymentSchemeCommand.NotifyCanExecuteChanged();
            });
        }

        partial void OnWeightChanged(string oldValue, string newValue)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // The pattern is not anchored, so any text containing a digit run passes this
                // filter. "12.5" and "1." both go on to CheckValidWeight, which rejects "1.",
                // while text with no digit at all, such as "." or "abc", is reverted to the
                // previous value.
                var validForEntryDoubleReg =
                    new Regex(@"(-?[0-9]+(\.[0-9]+)?)", RegexOptions.None, TimeSpan.FromMilliseconds(100));
                if (validForEntryDoubleReg.IsMatch(newValue))
                {
                    CheckValidWeight(newValue);
                    if (OpenPaymentSchemeCommand is null) return;
                    OpenPaymentSchemeCommand.NotifyCanExecuteChanged();
                    return;
                }
                if (!string.IsNullOrEmpty(newValue))
                {
                    Weight = oldValue ?? string.Empty;
                    return;
                }
                if (OpenPaymentSchemeCommand is null) return;
                OpenPaymentSchemeCommand.NotifyCanExecuteChanged();
            });
        }

        /// <summary>
        /// Mode switches made by LoadCoinsType re-evaluate the command because CanOpenPaymentScheme
        /// branches on IsCoinTypeVisible.
        /// </summary>
        partial void OnIsCoinTypeVisibleChanged(bool value)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (OpenPaymentSchemeCommand is null) return;
                OpenPaymentSchemeCommand.NotifyCanExecuteChanged();
            });
        }

        /// <summary>
        /// The command is re-evaluated in the same way when the weight field is shown or hidden.
        /// </summary>
        partial void OnIsWeightVisibleChanged(bool value)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (OpenPaymentSchemeCommand is null) return;
                OpenPaymentSchemeCommand.NotifyCanExecuteChanged();
            });
        }
        #endregion
    }
}
