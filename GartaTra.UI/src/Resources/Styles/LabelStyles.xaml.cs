/*
 * Code-behind for a resource dictionary whose entries come from paired XAML.
 */
using System.Diagnostics.CodeAnalysis;

namespace GartaTra.UI.Resources.Styles;

public partial class LabelStyles : ResourceDictionary
{
    public LabelStyles()
    {
        // Loads the XAML-defined entries into this dictionary.
        InitializeComponent();
    }
}
