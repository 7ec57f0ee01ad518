using GartaTra.Domain.Interfaces.Services;

namespace GartaTra.UI.Pages;

/// <summary>
/// First page of a tab that has its own toolbar.
/// </summary>
public class PageTabRoot : PageBaseEltenor
{
    public PageTabRoot(IAlertService alertService, INavigationService navigationService) : base(alertService, navigationService)
    {
    }
}
