/*
 * Code-behind that only builds the view declared in its paired XAML.
 */
namespace GartaTra.QuasaNex.Views.Profile.ContentViews;

public partial class ProfileSettingsContentView : ContentView
{
    public ProfileSettingsContentView()
    {
        // Builds the XAML-declared elements; named elements stay null before this runs.
        InitializeComponent();
    }
}
