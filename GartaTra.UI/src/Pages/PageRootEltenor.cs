using GartaTra.Domain.Interfaces.Services;

namespace GartaTra.UI.Pages;

/// <summary>
/// Page opened on top of the navigation stack, outside the tabs.
/// </summary>
public class PageRootEltenor : PageBaseEltenor
{
    public PageRootEltenor()
    {
    }

    public PageRootEltenor(INavigationService navigationService) : base(null, navigationService)
    {
    }

    public PageRootEltenor(IAlertService alertService, INavigationService navigationService) : base(alertService, navigationService)
    {
    }
}
