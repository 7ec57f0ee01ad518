/*
 * Lays out a text label and an icon label in one horizontal row inside the button. The constructor
 * binds the row's spacing and placement to IconTextSpacing, VerticalAlignment and
 * HorizontalAlignment. It then adds the two labels in the order the subclass asks for. The
 * properties stay on this button, so later changes reach the row through the bindings.
 */
namespace GartaTra.UI.Buttons;

/// <summary>
/// Button with text and an icon side by side; subclasses choose which side the icon is on.
/// </summary>
public abstract class ButtonTextAndIconBaseEltenor : ButtonBaseEltenor, IButtonTextIcon
{
    public static readonly BindableProperty IconTextSpacingProperty =
        BindableProperty.Create(nameof(IconTextSpacing), typeof(double), typeof(ButtonTextAndIconBaseEltenor), 8d);

    public double IconTextSpacing
    {
        get => (double)GetValue(IconTextSpacingProperty);
        set => SetValue(IconTextSpacingProperty, value);
    }

    public static readonly BindableProperty VerticalAlignmentProperty =
        BindableProperty.Create(nameof(VerticalAlignment), typeof(LayoutOptions), typeof(ButtonTextAndIconBaseEltenor), LayoutOptions.Center);

    public LayoutOptions VerticalAlignment
    {
        get => (LayoutOptions)GetValue(VerticalAlignmentProperty);
        set => SetValue(VerticalAlignmentProperty, value);
    }

    public static readonly BindableProperty HorizontalAlignmentProperty =
        BindableProperty.Create(nameof(HorizontalAlignment), typeof(LayoutOptions), typeof(ButtonTextAndIconBaseEltenor), LayoutOptions.Center);

    public LayoutOptions HorizontalAlignment
    {
        get => (LayoutOptions)GetValue(HorizontalAlignmentProperty);
        set => SetValue(HorizontalAlignmentProperty, value);
    }

    protected ButtonTextAndIconBaseEltenor(bool iconFirst)
    {
        // InputTransparent keeps the row from taking touches, so touches on the text or icon pass
        // through to the button beneath it.
        var row = new HorizontalStackLayout { InputTransparent = true };
        row.SetBinding(StackBase.SpacingProperty, new Binding(nameof(IconTextSpacing), source: this));
        row.SetBinding(View.VerticalOptionsProperty, new Binding(nameof(VerticalAlignment), source: this));
        row.SetBinding(View.HorizontalOptionsProperty, new Binding(nameof(HorizontalAlignment), source: this));

        var text = CreateTextLabel();
        var icon = CreateIconLabel();
        // With iconFirst true the row reads icon, then text; with iconFirst false it reads text,
        // then icon.
        row.Add(iconFirst ? icon : text);
        row.Add(iconFirst ? text : icon);
        Content = row;
    }
}
