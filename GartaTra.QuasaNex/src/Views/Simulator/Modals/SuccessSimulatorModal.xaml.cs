using System.Windows.Input;
using GartaTra.UI.Popups;

namespace GartaTra.QuasaNex.Views.Simulator.Modals;

/// <summary>
/// Says the simulation is on its way to the user's e-mail; its button runs PrimaryCommand.
/// </summary>
public partial class SuccessSimulatorModal : BottomSheetBaseEltenor
{
    public static readonly BindableProperty PrimaryCommandProperty =
        BindableProperty.Create(nameof(PrimaryCommand), typeof(ICommand), typeof(SuccessSimulatorModal));

    public ICommand PrimaryCommand
    {
        get => (ICommand)GetValue(PrimaryCommandProperty);
        set => SetValue(PrimaryCommandProperty, value);
    }

    public SuccessSimulatorModal()
    {
        InitializeComponent();
    }
}
