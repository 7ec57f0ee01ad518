/*
 * Code-behind for a compiled XAML resource dictionary whose entries load on construction.
 */
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using GartaTra.UI.AppConstants;
using GartaTra.UI.Popups;

namespace GartaTra.UI.Resources.Styles;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PopupStyles : ResourceDictionary
{
	public PopupStyles()
	{
		// Fills the dictionary from its XAML markup; skipping this call leaves it empty.
		InitializeComponent();
	}
}
