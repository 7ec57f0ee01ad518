/*
 * Makes the help tab bind to an injected view model and sends the back button to the shell's
 * previous-tab navigation.
 */
using System.Diagnostics.CodeAnalysis;
using GartaTra.QuasaNex.Views.Help.ContentViews;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Help;
using GartaTra.UI.Pages;
using GartaTra.UI.Views.General;
using SimpleToolkit.SimpleShell;

namespace GartaTra.QuasaNex.Views.Help;

public partial class HelpPage : PageTabRoot
{
    public HelpPage(IHelpPageViewModel helpPageViewModel, IAlertService alertService, INavigationService navigationService)
        : base(alertService, navigationService)
    {
        InitializeComponent();
        BindingContext = helpPageViewModel;
    }

    /// <summary>
    /// When the main page is not an AppShell, such as when it is null, the default back handling
    /// applies instead.
    /// </summary>
    protected override bool OnBackButtonPressed() =>
        Application.Current?.MainPage is AppShell shell
            ? shell.NavigateBackToPreviousTab()
            : base.OnBackButtonPressed();
}
