using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels;
using Mopups.Pages;
using Mopups.Services;

namespace GartaTra.QuasaNex.Services;

/// <summary>
/// Opens pages through the routes AppShell registers, named by PageType. The parameters travel in
/// the shell's query, where the page (PageBaseEltenor) takes them and hands them to its view model
/// (OnApplyFirstParameters, then OnApplyParameters).
/// </summary>
public class NavigationService : INavigationService
{
    private const string ParametersKey = "Parameters";

    private const string Home = "///Main/HomeTab/DashboardPage";

    /// <summary>
    /// Page types that have no route of their own open the registered page that does their job.
    /// </summary>
    private static readonly Dictionary<PageType, string> Routes = new()
    {
        // The home tab, leaving every pushed page.
        [PageType.Home] = Home,
        [PageType.ShellView] = Home,
        [PageType.LoanPaymentSimulator] = nameof(PageType.Simulation),
        // Checkout: the payment methods, the bank's 3-D Secure page and the payment's result.
        [PageType.AvailablePaymentMethods] = nameof(PageType.PaymentMethod),
        [PageType.PaymentTransactionResult] = nameof(PageType.AntiFraudValidation),
        [PageType.PaymentTransactionDetail] = nameof(PageType.PaymentResult),
        [PageType.Success] = nameof(PageType.PaymentResult),
        // Loan offers of the jewels, gold watch and coins simulators; those of a car.
        [PageType.JewelsSimulatorResult] = nameof(PageType.PaymentScheme),
        [PageType.SimulatorDecision] = nameof(PageType.PaymentScheme),
        [PageType.PaymentSchemeView] = nameof(PageType.PaymentScheme),
        [PageType.CarSimulatorResults] = nameof(PageType.PaymentCarScheme),
        // Electronics: the item's specs, its offer, the branch finder and the confirmation.
        [PageType.ElectronicSimularSubbranch] = nameof(PageType.PaymentElectronicScheme),
        [PageType.SimulationInput] = nameof(PageType.SimulationResult),
        [PageType.SimulatorResult] = nameof(PageType.SimulationResult),
        [PageType.SimulationCalendar] = nameof(PageType.SimulationResult),
        [PageType.SimulationTerms] = nameof(PageType.Terms),
        [PageType.SimulationApply] = nameof(PageType.SimulationPawnPlaces),
        [PageType.AgreementVentionsPage] = nameof(PageType.SimulationPawnPlaces),
        [PageType.SimulationSummary] = nameof(PageType.SimulationSuccess),
        [PageType.ElectronicsSimulation] = nameof(PageType.SimulationSuccess),
    };

    private static string RouteOf(PageType pageType) => Routes.TryGetValue(pageType, out var route) ? route : pageType.ToString();

    public Task GoTo(PageType pageType, IParameters parameters = null)
    {
        RegisterActivity();

        var query = new Dictionary<string, object>();
        if (parameters is not null)
            query[ParametersKey] = parameters;

        return Shell.Current.GoToAsync(RouteOf(pageType), query);
    }

    public Task GoBack()
    {
        RegisterActivity();
        return Shell.Current.GoToAsync("..");
    }

    /// <summary>
    /// Navigating is the user's activity, which keeps the signed-in session alive.
    /// </summary>
    private static void RegisterActivity() =>
        (DependencyService.Get<IUserSessionMonitorService>() as UserSessionMonitorService)?.RegisterActivity();

    public Task ShowPopup(Page popup) => MopupService.Instance.PushAsync((PopupPage)popup);
}
