/*
 * Builds a text-only button: the constructor takes a text label from the base class, binds the
 * label's vertical and horizontal placement to this button's TextVerticalOptions and
 * TextHorizontalOptions, and makes that label the whole content.
 */
namespace GartaTra.UI.Buttons;

/// <summary>
/// Text-only button.
/// </summary>
public class ButtonEltenor : ButtonBaseEltenor, IButtonText
{
    public static readonly BindableProperty TextVerticalOptionsProperty =
        BindableProperty.Create(nameof(TextVerticalOptions), typeof(LayoutOptions), typeof(ButtonEltenor), LayoutOptions.Center);

    public LayoutOptions TextVerticalOptions
    {
        get => (LayoutOptions)GetValue(TextVerticalOptionsProperty);
        set => SetValue(TextVerticalOptionsProperty, value);
    }

    public static readonly BindableProperty TextHorizontalOptionsProperty =
        BindableProperty.Create(nameof(TextHorizontalOptions), typeof(LayoutOptions), typeof(ButtonEltenor), LayoutOptions.Center);

    public LayoutOptions TextHorizontalOptions
    {
        get => (LayoutOptions)GetValue(TextHorizontalOptionsProperty);
        set => SetValue(TextHorizontalOptionsProperty, value);
    }

    public ButtonEltenor()
    {
        var label = CreateTextLabel();
        // Both bindings use this button as their source, so a later change to either option moves
        // the label at once. Both options default to Center, which centres the text.
        label.SetBinding(View.VerticalOptionsProperty, new Binding(nameof(TextVerticalOptions), source: this));
        label.SetBinding(View.HorizontalOptionsProperty, new Binding(nameof(TextHorizontalOptions), source: this));
        Content = label;
    }
}
