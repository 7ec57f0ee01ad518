/*
 * Code-behind for a MAUI XAML content view whose constructor does nothing but load its markup.
 */
using Microsoft.Maui.Controls.Shapes;
using GartaTra.Domain.Models.Network.Response;
using GartaTra.UI.AppConstants;
using GartaTra.UI.Resources.Styles;

namespace GartaTra.QuasaNex.Views.Pawns.ContentViews;

public partial class StatePawnContentView : ContentView
{
    public StatePawnContentView()
    {
        // Builds the XAML-declared controls; named elements are null until this call runs.
        InitializeComponent();
    }
}
