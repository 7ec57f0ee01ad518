/*
 * Code-behind whose constructor only builds the modal's XAML-declared layout.
 */
using GartaTra.UI.Popups;
using GartaTra.UI.Resources.Styles;

namespace GartaTra.QuasaNex.Views.Profile.Modals;

public partial class PasswordCreationModal : BottomSheetBaseEltenor
{
    public PasswordCreationModal()
    {
        // Named XAML controls are unusable until this runs.
        InitializeComponent();
    }
    
}
