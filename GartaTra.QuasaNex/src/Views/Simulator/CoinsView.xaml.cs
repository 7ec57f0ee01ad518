/*
 * Content view that initializes its view model each time a CoinsViewViewModel becomes its binding
 * context.
 */
using GartaTra.QuasaNex.ViewModels.Simulator;

namespace GartaTra.QuasaNex.Views.Simulator;

public partial class CoinsView : ContentView
{

    public CoinsView()
    {
        InitializeComponent();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        // A null or other binding context is ignored.
        if (BindingContext is CoinsViewViewModel vm)
        {
            vm.Initialize();
        }
    }
}
