/*
 * Bottom sheet whose logout button closes the sheet and then calls the optional ConfirmLeave
 * callback.
 */
using GartaTra.UI.AppConstants;
using GartaTra.UI.Buttons;
using GartaTra.UI.Labels;
using GartaTra.UI.Popups;
using GartaTra.UI.Resources.Strings;
using GartaTra.UI.Touchables;

namespace GartaTra.QuasaNex.Views.Profile.Modals;

public partial class LogoutModal : BottomSheetBaseEltenor
{
  public LogoutModal()
  {
    InitializeComponent();
    btLogOut.Command = new Command(ConfirmLeaveCommandExecute);
  }

  private void ConfirmLeaveCommandExecute()
  {
    // Closing happens first; with no callback set, pressing logout only dismisses the sheet.
    Close();
    ConfirmLeave?.Invoke();
  }

  public Action? ConfirmLeave { get; set; }
}
