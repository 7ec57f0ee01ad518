namespace GartaTra.QuasaNex.Views.Pawns.ContentViews;

/// <summary>
/// The pawn ticket's information tab; its BindingContext is the PawnDetailPageViewModel of the
/// page.
/// </summary>
public partial class InformationPawnContentView : ContentView
{
    public InformationPawnContentView()
    {
        InitializeComponent();
    }
}
