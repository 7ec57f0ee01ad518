/*
 * Code-behind for a popup whose constructor only loads the content defined in its XAML.
 */
using GartaTra.UI.Labels;
using GartaTra.UI.Popups;
using static GartaTra.UI.AppConstants.AppConstants;


namespace GartaTra.QuasaNex.Views.Checkout.Modals;

public partial class ExternalAppErrorPopup : BottomSheetBaseEltenor
{
	public ExternalAppErrorPopup()
	{
		InitializeComponent();		
	}
}
