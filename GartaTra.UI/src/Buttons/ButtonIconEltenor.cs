/*
 * Builds an icon-only button: the constructor sets the border stroke to zero, takes an icon label
 * from the base class, binds the label's placement to IconVerticalOptions and
 * IconHorizontalOptions, and makes that label the content.
 */
namespace GartaTra.UI.Buttons;

/// <summary>
/// Button that shows a single icon-font glyph.
/// </summary>
public class ButtonIconEltenor : ButtonBaseEltenor, IButtonIcon
{
    public static readonly BindableProperty IconVerticalOptionsProperty =
        BindableProperty.Create(nameof(IconVerticalOptions), typeof(LayoutOptions), typeof(ButtonIconEltenor), LayoutOptions.Center);

    public LayoutOptions IconVerticalOptions
    {
        get => (LayoutOptions)GetValue(IconVerticalOptionsProperty);
        set => SetValue(IconVerticalOptionsProperty, value);
    }

    public static readonly BindableProperty IconHorizontalOptionsProperty =
        BindableProperty.Create(nameof(IconHorizontalOptions), typeof(LayoutOptions), typeof(ButtonIconEltenor), LayoutOptions.Center);

    public LayoutOptions IconHorizontalOptions
    {
        get => (LayoutOptions)GetValue(IconHorizontalOptionsProperty);
        set => SetValue(IconHorizontalOptionsProperty, value);
    }

    public ButtonIconEltenor()
    {
        // Zero thickness leaves the icon without a drawn outline, unless a later setter changes
        // it.
        StrokeThickness = 0;
        var icon = CreateIconLabel();
        // Both options default to Center, and later changes reach the icon through these bindings.
        icon.SetBinding(View.VerticalOptionsProperty, new Binding(nameof(IconVerticalOptions), source: this));
        icon.SetBinding(View.HorizontalOptionsProperty, new Binding(nameof(IconHorizontalOptions), source: this));
        Content = icon;
    }
}
