using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Pawns;
using GartaTra.QuasaNex.ViewModels.Pawns;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Pawns;

/// <summary>
/// One of the five tabs of My pawns; AppShell uses this page for each, and the route of the
/// ShellContent holding it tells which pawns it lists.
/// </summary>
public partial class PawnsPage : PageTabEltenor
{
    public PawnsPage(IPawnsPageViewModel pawnsPageViewModel, IAlertService alertService, INavigationService navigationService)
        : base(alertService, navigationService)
    {
        InitializeComponent();
        BindingContext = pawnsPageViewModel;
    }

    protected override void OnParentSet()
    {
        base.OnParentSet();

        if (Parent is ShellContent content && BindingContext is PawnsPageViewModel viewModel)
            viewModel.Route = content.Route;
    }

    protected override bool OnBackButtonPressed() =>
        Application.Current?.MainPage is AppShell shell
            ? shell.NavigateBackToPreviousTab()
            : base.OnBackButtonPressed();
}
