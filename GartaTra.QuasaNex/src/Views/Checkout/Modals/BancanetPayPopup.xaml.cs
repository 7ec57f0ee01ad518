/*
 * Bottom sheet popup whose next button runs whatever callback the caller assigns to Action, and
 * does nothing when none is set.
 */
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.UI.Popups;

namespace GartaTra.QuasaNex.Views.Checkout.Modals;

public partial class BancanetPayPopup : BottomSheetBaseEltenor
{
    #region INITIALISATION
    public BancanetPayPopup()
    {
        InitializeComponent();
        _nextButton.Command = new Command(() =>
        {
            // Action is read at press time, so the caller can assign it after the popup is
            // constructed.
            Action?.Invoke();
        });
    }
    #endregion

    #region PROPERTIES
    public Action Action { get; set; }
    #endregion
}
