/*
 * Bottom-sheet popup whose next button runs the caller-assigned Action when tapped, and does
 * nothing when none is set.
 */
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.UI.Popups;
using System.Runtime.CompilerServices;

namespace GartaTra.QuasaNex.Views.Checkout.Modals;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AppRegisterServicePopup : BottomSheetBaseEltenor
{
    public Action Action { get; set; }

    public AppRegisterServicePopup()
    {
        this.InitializeComponent();
        this._nextButton.Command = new Command(() =>
        {
            // Action is read at tap time, so callers can assign it after construction.
            this.Action?.Invoke();
        });
    }
}
