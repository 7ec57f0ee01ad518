/*
 * Code-behind that lets this XAML resource dictionary be created from code.
 */
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Resources.Styles;

public partial class PickerStyles : ResourceDictionary
{
    public PickerStyles()
    {
        // Loads the dictionary's XAML entries.
        InitializeComponent();
    }
}
