/*
 * Bottom-sheet popup whose next button runs whatever callback the caller assigns to Action.
 */
using CommunityToolkit.Maui.Extensions;
using Microsoft.Maui.Controls;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.UI.Popups;
using GartaTra.UI.Resources.Styles;
using static GartaTra.UI.AppConstants.AppLocalization;

namespace GartaTra.QuasaNex.Views.Checkout.Modals;

public partial class AppPayPopup : BottomSheetBaseEltenor
{
	public Action Action { set; get; }

	public AppPayPopup()
	{
		InitializeComponent();

		#region ClickEvents

		// Action is read when the button is tapped, so it can be set after construction; if it is
		// null, the tap does nothing.
		_nextButton.Command = new Command(() =>
		{
			Action?.Invoke();
		});
		#endregion
	}
}
