/*
 * Bottom-sheet confirmation: the no button closes the sheet and the yes button calls
 * CloseInvokingAction, each dispatched to the main thread.
 */
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.UI.Popups;
using Mopups.Services;

namespace GartaTra.QuasaNex.Views.Account.Modals;

public partial class CloseConfirmationModal : BottomSheetBaseEltenor
{
	public CloseConfirmationModal()
	{
		InitializeComponent();
		// Runs after InitializeComponent, which creates the button fields assigned here.
		InitializeCommands();
	}

	private void InitializeCommands()
	{
        _noButton.Command = new Command(NoCommandExecute);
        _yesButton.Command = new Command(YesCommandExecute);
    }

	private void NoCommandExecute() => MainThread.BeginInvokeOnMainThread(async () => await Close());

    private void YesCommandExecute() => MainThread.BeginInvokeOnMainThread(async () => await CloseInvokingAction());
}
