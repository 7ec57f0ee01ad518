/*
 * Shows the outcome of a finished electronics pawn simulation and decides what happens next,
 * depending on the SendToPdf flag received by navigation. OnApplyFirstParameters must run first:
 * it reads the model and the text fields from the navigation parameters, builds the displayed rows
 * and reports the confirmation analytics event. OnNavigatedTo loads the email and user name from
 * the session. The Primary, Secondary and GoBack handlers either move on to the agreement page or
 * home, or send the offer by email through SendEmail and then show a success modal.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.QuasaNex.Extensions;
using GartaTra.QuasaNex.Views.Simulator.Modals;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Models.Simulator;
using GartaTra.Domain.Parameters;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.Services.Models.Originacion;
using System.Collections.ObjectModel;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Enums.Simulator;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;

namespace GartaTra.QuasaNex.ViewModels.Simulator;
public partial class SuccessSimulationPageViewModel : BasePageViewModel, ISuccessSimulationPageViewModel
{
    /// <summary>
    /// Resolved from the MAUI DependencyService global instance instead of the constructor; only
    /// SendEmail uses it.
    /// </summary>
    private readonly IApiManager apiManager;
    private readonly IUserSessionUseCases _userSessionUseCases;

    [ObservableProperty]
    private PropertyModel _model;

    [ObservableProperty]
    private bool _sendToPdf;

    /// <summary>
    /// These stay empty until OnApplyFirstParameters copies them from the navigation parameters.
    /// They are then forwarded to the email request, the analytics events and the next page.
    /// </summary>
    private string _typeSimulation = string.Empty;
    private string _typeName = string.Empty;
    private string _template = string.Empty;
    private string _clientId = string.Empty;
    /// <summary>
    /// Filled by OnNavigatedTo from the user session, not from navigation parameters.
    /// </summary>
    private string _userName = string.Empty;

    [ObservableProperty]
    private string _subTitle = string.Empty;

    [ObservableProperty]
    private string _headerTitle = string.Empty;

    [ObservableProperty]
    private string _email = string.Empty;

    [ObservableProperty]
    private string _acceptText = string.Empty;

    [ObservableProperty]
    private ObservableCollection<PawnInformationItem> _pawnInformationItems = new ObservableCollection<PawnInformationItem>();

    public SuccessSimulationPageViewModel(INavigationService navigationService, ILoadingService loadingService, IAlertService alertService, IUserSessionUseCases userSessionUseCases)
        : base(navigationService, alertService, loadingService)
    {
        _userSessionUseCases = userSessionUseCases;
        apiManager = DependencyService.Get<IApiManager>(DependencyFetchTarget.GlobalInstance);
        InitializeErrorAlert();
    }

    /// <summary>
    /// With SendToPdf set, goes straight to the shell view; otherwise asks through an exit modal
    /// whether to email the simulation first.
    /// </summary>
    public override async Task GoBack()
    {
        if (SendToPdf)
        {
            if (NavigationService is not null)
                await NavigationService.GoTo(PageType.ShellView);

            return;
        }

        var popup = new ExitSimulatorModal
        {
            PrimaryButtonText = AppResources.PdfSimulationTitle,
            SecondaryButtonText = AppResources.ExitTitle,
            Source = @"https://contentful.services.example/exit-simulation/14"
        };
        // Reports the click, sends the email behind the loading indicator, closes the exit modal
        // and then shows the success modal. The email is only attempted when a LoadingService
        // exists, but the success modal is shown either way.
        popup.PrimaryCommand = new Command(async () =>
        {
            Dictionary<string, object> parametersClick = new()
            {
                { "action", AppResources.PdfSimulationTitle },
                { "user_id", _clientId },
                { "screen_name", Title ?? string.Empty }
            };
            ReportAnalytics("click", parametersClick);

            if (LoadingService is not null)
            {
                // Disposing the discard at the end of this block hides the loader, which happens
                // only after the awaited background send has finished.
                using var _ = await LoadingService.Show();

                // Runs the request building and the API call off the calling thread. Because it is
                // awaited, the exit modal closes only after the send completes.
                await Task.Run(async () =>
                {
                    if (Model is not null)
                    {
                        // "N0" formats the amount as a whole number with group separators in the
                        // current culture; for example, 12500.75 becomes "12,501" under en-US.
                        var electronicsSimulatorEmail = SendEmailHelper.GetEmailRequest(
                            Email, _userName, "Simulación", Model.Invoice, _typeSimulation, Model.IconSource, _template, Model.Amount.ToString("N0"));

                        // A failed send shows the generic alert, but the flow still continues to
                        // the success modal.
                        if (!await SendEmail(electronicsSimulatorEmail))
                        {
                            HandleAlertError(AppResources.GenericAlertMessage);
                        }
                    }
                });
            }

            await popup.Close();
            var popupPage = new SuccessSimulatorModal();
            popupPage.PrimaryCommand = new Command(async () =>
            {
                await popupPage.Close();
                if (NavigationService is not null)
                    await NavigationService.GoTo(PageType.ShellView);
            });
            if (NavigationService is not null)
                await NavigationService.ShowPopup(popupPage);
        });
        // The exit choice reports its own click action and goes back a single page instead of to
        // the shell.
        popup.CloseCommand = new Command(async () =>
        {
            Dictionary<string, object> parametersClick = new()
            {
                { "action", AppResources.ExitTitle },
                { "user_id", _clientId },
                { "screen_name", Title ?? string.Empty }
            };
            ReportAnalytics("click", parametersClick);

            await popup.Close();
            if (NavigationService is not null)
                await NavigationService.GoBack();
        });

        if (NavigationService is not null)
            await NavigationService.ShowPopup(popup);
    }

    /// <summary>
    /// With SendToPdf set, forwards the same data to the agreement page with the flag cleared.
    /// Otherwise it emails the offer and shows the success modal, whose button returns to the
    /// shell.
    /// </summary>
    [RelayCommand]
    private async Task Primary()
    {
        if (NavigationService is null || Model is null)
            return;

        if (SendToPdf)
        {
            // The keys match the ones OnApplyFirstParameters reads, so the forwarded data keeps
            // the same shape.
            Dictionary<string, object> parameters = new()
            {
                { "Model", Model },
                { "SendToPdf", false },
                { "TypeName", _typeName },
                { "TypeSimulation", _typeSimulation },
                { "Template", _template },
                { "ClientId", _clientId }
            };
            await ExecuteTaskSafely(async () =>
            {
                if (NavigationService is not null)
                    await MainThread.InvokeOnMainThreadAsync(async () => await NavigationService.GoTo(PageType.AgreementVentionsPage, parameters.ToIParameters()));
            });
        }
        else
        {
            if (LoadingService is not null)
            {
                // The loader stays visible until the if block ends, which covers the background
                // send.
                using var _ = await LoadingService.Show();

                await Task.Run(async () =>
                {
                    var electronicsSimulatorEmail = SendEmailHelper.GetEmailRequest(
                        Email, _userName, "Simulación", Model.Invoice, _typeSimulation, Model.IconSource, _template, Model.Amount.ToString("N0"));

                    if (!await SendEmail(electronicsSimulatorEmail))
                    {
                        HandleAlertError(AppResources.GenericAlertMessage);
                    }
                });
            }

            var popupPage = new SuccessSimulatorModal();
            popupPage.PrimaryCommand = new Command(async () =>
            {
                await popupPage.Close();
                await NavigationService.GoTo(PageType.ShellView);
            });
            await NavigationService.ShowPopup(popupPage);
        }

    }

    /// <summary>
    /// Each ".." in a Shell route steps back one page, so this pops three pages when SendToPdf is
    /// set and four otherwise. A null NavigationService skips the pop even though Shell is used
    /// directly.
    /// </summary>
    [RelayCommand]
    private Task Secondary()
    {
        if (NavigationService is null)
            return Task.CompletedTask;

        if (SendToPdf)
            return Shell.Current.GoToAsync("../../..");

        return Shell.Current.GoToAsync("../../../..");
    }

    public override void OnNavigatedTo()
    {
        base.OnNavigatedTo();

        // The lookup is skipped only when both values are already set; if either is empty, both
        // are fetched again.
        if (!string.IsNullOrEmpty(_userName) && !string.IsNullOrEmpty(Email))
            return;

        // This is fire-and-forget on the main thread, so the values may arrive after the page
        // appears; an email sent before then uses empty strings.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Each session lookup returns a found flag and a value. The field changes only when
            // the flag is true, and a null value becomes an empty string.
            var (hasEmail, email) = await _userSessionUseCases.GetEmail();
            if (hasEmail)
            {
                Email = email ?? string.Empty;
            }

            var (hasUsername, userName) = await _userSessionUseCases.GetUsername();
            if (hasUsername)
            {
                _userName = userName ?? string.Empty;
            }
        });
    }

    public override void OnApplyFirstParameters(IParameters parameters)
    {
        base.OnApplyFirstParameters(parameters);
        // The parameters must be a BaseParameter holding all six keys; a missing key or wrong type
        // throws when cast or looked up.
        var baseParameter = (BaseParameter)parameters;
        {
            Model = (PropertyModel)baseParameter.Parameters["Model"];
            SendToPdf = (bool)baseParameter.Parameters["SendToPdf"];
            // The button label, header and subtitle all switch on the same flag, so they must be
            // set after SendToPdf.
            AcceptText = SendToPdf ? AppResources.SeeEltenorStoreNearest : AppResources.PdfSimulationTitle;
            _typeName = (string)baseParameter.Parameters["TypeName"];
            _typeSimulation = (string)baseParameter.Parameters["TypeSimulation"];
            _template = (string)baseParameter.Parameters["Template"];
            _clientId = (string)baseParameter.Parameters["ClientId"];

            Title = AppResources.SimulationSuccessTitle;
            HeaderTitle = SendToPdf ? AppResources.WillSendTheOfferToYourEmailTitle : AppResources.SimulationSuccessTitle;
            SubTitle = SendToPdf ? AppResources.EmailDelayTitle : string.Empty;
            // Copies the model's rows and appends a loan-offer row; for example, an amount of 8000
            // gives LoanSinceText followed by " 8,000".
            PawnInformationItems = new ObservableCollection<PawnInformationItem>(Model.ItemsInformation) {
                new()
                {
                    PropertyDescription = AppResources.ElectronicsLoanOffert,
                    PropertyItem = AppResources.LoanSinceText + " " + Model.Amount.ToString("N0")
                }
            };

            // The first four specs are always read, so ItemsInformation needs at least four
            // entries or this throws ArgumentOutOfRangeException.
            var analyticsParameters = new List<string>() {
                Model.ItemsInformation[0].PropertyItem,
                Model.ItemsInformation[1].PropertyItem,
                Model.ItemsInformation[2].PropertyItem,
                Model.ItemsInformation[3].PropertyItem
            };
            switch (Model.ElectronicsType)
            {
                case ElectronicsType.Tablets:
                case ElectronicsType.Screens:
                    // Requires at least five entries in ItemsInformation for Tablets and
                    // Screens; with fewer, this throws ArgumentOutOfRangeException.
                    analyticsParameters.Add(Model.ItemsInformation[4].PropertyItem);
                    analyticsParameters.Add(Model.ItemsInformation[4].PropertyItem);
                    break;
                case ElectronicsType.Laptops:
                    // Requires at least six entries for Laptops. Other electronics
                    // types send only the four common specs.
                    analyticsParameters.Add(Model.ItemsInformation[4].PropertyItem);
                    analyticsParameters.Add(Model.ItemsInformation[5].PropertyItem);
                    break;
            }
            // The analytics event is sent on every first parameter application, before the user
            // takes any action.
            SetAnalytics(analyticsParameters);
        }
    }
    /// <summary>
    /// Returns true only when the API gives a response. An error result is logged with its code and
    /// description; a thrown exception is logged and also triggers the generic alert here.
    /// </summary>
    private async Task<bool> SendEmail(ElectronicsSimulatorEmail request)
    {
        try
        {
            var (response, error) = await apiManager.SendEmail(request);
            if (response is not null)
                return true;

            if (error is not null)
                LogReporter.Report(new Exception($"{error.ErrorCode} {error.Description}"));
            return false;
        }
        catch (Exception ex)
        {
            LogReporter.Report(ex);
            HandleAlertError(AppResources.GenericAlertMessage);
            return false;
        }
    }

    /// <summary>
    /// Builds the confirmation event named after the simulation type. It holds the step, the user
    /// id, one numbered spec entry per list item, then the loan amount, postal code, branch and
    /// screen name. It does nothing when Model is null.
    /// </summary>
    private void SetAnalytics(List<string> parameters)
    {
        if (Model is null)
            return;

        Dictionary<string, object> parametersAnalytics = new()
            {
                { "step", "4 Confirmacion" },
                { "user_id", _clientId }
            };
        var iterator = 1;
        foreach (var param in parameters)
        {
            // Post-increment makes the first key "spec_1"; a list of six specs yields spec_1
            // through spec_6.
            parametersAnalytics.Add($"spec_{iterator++}", param);
        }
        parametersAnalytics.Add("prestamo", Model.Amount);
        parametersAnalytics.Add("codigo_postal", Model.CPNumber);
        parametersAnalytics.Add("sucursal", Model.PawnPlace);
        parametersAnalytics.Add("screen_name", Title ?? string.Empty);
        ReportAnalytics($"Simulacion {_typeName}", parametersAnalytics);

    }
}
