/*
 * Code-behind for a content view whose constructor just loads its XAML-defined layout.
 */
namespace GartaTra.QuasaNex.Views.Profile.ContentViews;

public partial class MyProfileContentView : ContentView
{
  public MyProfileContentView()
  {
    InitializeComponent();
  }
}
