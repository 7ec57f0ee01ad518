using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Simulator;

/// <summary>
/// The terms of an electronics simulation's offer.
/// </summary>
public partial class TermsPage : PageRootEltenor
{
    public TermsPage(ITermsPageViewModel termsPageViewModel)
    {
        InitializeComponent();
        BindingContext = termsPageViewModel;
    }
}
