/*
 * Asks the user to confirm removing a card in a bottom sheet. The card becomes the binding context
 * and its digits fill a label. Each button runs its handler on the main thread, which raises
 * ConfirmCompleted and then closes the sheet.
 */
using GartaTra.Domain.Enums.Modals;
using GartaTra.Legacy.Models.GartaTraFase2;
using GartaTra.UI.AppConstants;
using GartaTra.UI.Buttons;
using GartaTra.UI.Labels;
using GartaTra.UI.Popups;
using Microsoft.Maui.ApplicationModel;

namespace GartaTra.QuasaNex.Views.Profile.Modals;
public partial class ConfirmDeleteCardModal : BottomSheetBaseEltenor
{
    public ConfirmCompletedDelegate ConfirmCompleted { get; set; }
    public delegate Task ConfirmCompletedDelegate(ResultConfirm result, CardDetailGartaTraFase2 card);

    public ConfirmDeleteCardModal(CardDetailGartaTraFase2 card)
    {
        InitializeComponent();
        // Setting the binding context also runs OnBindingContextChanged, which fills termLabel
        // from the card.
        BindingContext = card;
        btConfirm.Command = new Command(ConfirmDelete);
        btCancel.Command = new Command(Cancel);
    }

    void ConfirmDelete()
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The callback fires only while the binding context still holds a card; otherwise the
            // sheet stays open.
            if (BindingContext is CardDetailGartaTraFase2 card)
            {
                ConfirmCompleted?.Invoke(ResultConfirm.Confirm, card);
                await Close();
            }
        });
    }

    void Cancel()
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            ConfirmCompleted?.Invoke(ResultConfirm.Confirm, null);
            await Close();
        });
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        // Any other binding context leaves the label text unchanged.
        if (BindingContext is CardDetailGartaTraFase2 card)
        {
            termLabel.Text = card.Digits;
        }
    }
}
