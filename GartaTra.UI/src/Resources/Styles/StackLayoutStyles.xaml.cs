/*
 * Resource dictionary whose constructor loads the entries declared in its paired XAML file.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace GartaTra.UI.Resources.Styles;

public partial class StackLayoutStyles : ResourceDictionary
{
    public StackLayoutStyles()
    {
        InitializeComponent();
    }
}
