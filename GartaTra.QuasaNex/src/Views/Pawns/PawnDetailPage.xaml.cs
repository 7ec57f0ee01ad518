/*
 * Binds the page's markup to an injected pawn-detail view model and hands the alert and navigation
 * services to the base page.
 */
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Pawns;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Pawns;

public partial class PawnDetailPage : PageRootEltenor
{
	public PawnDetailPage(IPawnDetailPageViewModel pawnDetailPageViewModel, IAlertService alertService, INavigationService navigationService)
		: base(alertService, navigationService)
	{
		InitializeComponent();
		// Assigned after InitializeComponent so the elements built from markup inherit this
		// binding context.
		BindingContext = pawnDetailPageViewModel;
	}
}
