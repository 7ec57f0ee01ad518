/*
 * Partial MAUI resource dictionary whose constructor loads its paired XAML markup.
 */
namespace GartaTra.UI.Resources.Styles;

public partial class ButtonStyles : global::Microsoft.Maui.Controls.ResourceDictionary
{
	public ButtonStyles()
	{
		// Populates the dictionary from XAML; without it, it stays empty.
		InitializeComponent();
	}
}
