/*
 * Modal whose content is defined in XAML; its one click handler, GoToLoginClick, only calls the
 * inherited Close.
 */
using GartaTra.UI.Popups;
using GartaTra.UI.Resources.Styles;

namespace GartaTra.QuasaNex.Views.Account.Modals;

public partial class SessionTimeoutAlertModal : BottomSheetBaseEltenor
{
    public SessionTimeoutAlertModal()
    {
        InitializeComponent();
    }

    void GoToLoginClick(object sender, EventArgs e)
    {
        Close();
    }
}
