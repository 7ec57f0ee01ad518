/*
 * Bottom-sheet popup whose next button runs the caller-assigned Action callback, doing nothing
 * when none is set.
 */
using GartaTra.QuasaNex.Resources.Strings;
using Microsoft.Maui.Controls;
using GartaTra.UI.Popups;

namespace GartaTra.QuasaNex.Views.Checkout.Modals;

public partial class BancanetRegisterServicePopup : BottomSheetBaseEltenor
{
    public Action? Action { get; set; }
    
    public BancanetRegisterServicePopup()
    {
        InitializeComponent();

        // Action is read at tap time, so callers may assign it after construction.
        _nextButton.Command = new Command(() =>
        {
            Action?.Invoke();
        });
    }
}
