/*
 * A MAUI resource dictionary that takes its entries from its paired XAML when constructed.
 */
using Microsoft.Maui.Controls;
using System.Runtime.CompilerServices;

namespace GartaTra.UI.Resources.Styles
{
    public partial class BoxViewStyles : global::Microsoft.Maui.Controls.ResourceDictionary
    {
        public BoxViewStyles()
        {
            // Loads the XAML-declared resources into this dictionary; without this call it stays
            // empty.
            InitializeComponent();
        }
    }
}
