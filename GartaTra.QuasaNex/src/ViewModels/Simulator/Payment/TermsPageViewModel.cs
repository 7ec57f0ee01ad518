/*
 * View model for the terms page; it only forwards the navigation service to the base class and
 * adds no state or behaviour.
 */
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;

namespace GartaTra.QuasaNex.ViewModels.Simulator.Payment
{
    public class TermsPageViewModel : BasePageViewModel, ITermsPageViewModel
    {
        public TermsPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }
    }
}
