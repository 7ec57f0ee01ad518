namespace GartaTra.UI.Resources.Styles;

public partial class RadioButtonStyles : ResourceDictionary
{
    public RadioButtonStyles()
    {
        // Loads the XAML styles; colours and sizes merge first so the StaticResource keys resolve.
        InitializeComponent();
    }
}
