using GartaTra.UI.Touchables.Events;
using System.Windows.Input;

namespace GartaTra.UI.Touchables;

/// <summary>
/// Border that acts as a button: a tap runs Command with CommandParameter and raises Click. On
/// Android the native handler reports touches; elsewhere a tap gesture stands in for it.
/// </summary>
public class TouchableEltenor : Border, ITouchableEltenor
{
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TouchableEltenor));

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TouchableEltenor));

    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public event EventHandler<PressedEventArgs> Pressed;

    public event EventHandler<EventArgs> LongPressed;

    public event EventHandler<EventArgs> Click;

    public TouchableEltenor()
    {
#if !ANDROID
        GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(OnTapped) });
#endif
    }

#if !ANDROID
    /// <summary>
    /// Does what the Android handler does on a native click.
    /// </summary>
    private void OnTapped()
    {
        if (!IsEnabled)
            return;

        if (Command?.CanExecute(CommandParameter) == true)
            Command.Execute(CommandParameter);

        InvokeTapped();
    }
#endif

    internal void InvokePressed(bool isPressed) => Pressed?.Invoke(this, new PressedEventArgs { IsPressed = isPressed });

    internal void InvokeTapped() => Click?.Invoke(this, EventArgs.Empty);

    internal void InvokeLongPressed() => LongPressed?.Invoke(this, EventArgs.Empty);
}
