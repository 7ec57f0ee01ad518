/*
 * Code-behind for a compiled XAML resource dictionary, filled when constructed.
 */
namespace GartaTra.UI.Resources.Styles;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CheckBoxStyles : ResourceDictionary
{
    public CheckBoxStyles()
    {
        // Loads the resources declared in the paired XAML into this dictionary.
        InitializeComponent();
    }
}
