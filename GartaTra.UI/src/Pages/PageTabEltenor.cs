using GartaTra.Domain.Interfaces.Services;

namespace GartaTra.UI.Pages;

/// <summary>
/// Page shown inside a tab of the main tab bar.
/// </summary>
public class PageTabEltenor : PageBaseEltenor
{
    public PageTabEltenor(IAlertService alertService, INavigationService navigationService) : base(alertService, navigationService)
    {
    }
}
