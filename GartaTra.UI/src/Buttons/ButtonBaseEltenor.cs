/*
 * A base for buttons built on a touchable container. It owns the stroke shape and the shadow and
 * holds text and icon settings that subclasses show through two label factories. CornerRadius and
 * HasShadow act at once through change callbacks. The other properties take effect only through
 * the bindings made by CreateTextLabel and CreateIconLabel. Subclasses must call those factories
 * and place the labels themselves, since the base adds no content. Each factory call makes a new
 * label bound to the same properties.
 */
using GartaTra.UI.Touchables;
using Microsoft.Maui.Controls.Shapes;
using System.Runtime.CompilerServices;

namespace GartaTra.UI.Buttons;

/// <summary>
/// Shape, text and icon settings shared by every button; each subclass lays out its own text and
/// icon labels, bound to these properties.
/// </summary>
public class ButtonBaseEltenor : TouchableOpacityEltenor, IButton
{
    /// <summary>
    /// Each change replaces StrokeShape with a new RoundRectangle of the new radius; setting 8, for
    /// example, rounds all four corners by 8.
    /// </summary>
    public static readonly BindableProperty CornerRadiusProperty =
        BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(ButtonBaseEltenor), 0d,
            propertyChanged: (b, o, n) => ((ButtonBaseEltenor)b).StrokeShape = new RoundRectangle { CornerRadius = (double)n });

    public double CornerRadius
    {
        get => (double)GetValue(CornerRadiusProperty);
        set => SetValue(CornerRadiusProperty, value);
    }

    /// <summary>
    /// Setting true applies a fixed soft black shadow: 8% opacity, blur radius 16, offset 6 down.
    /// Setting false removes it; the default false leaves no shadow.
    /// </summary>
    public static readonly BindableProperty HasShadowProperty =
        BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(ButtonBaseEltenor), false,
            propertyChanged: (b, o, n) => ((ButtonBaseEltenor)b).Shadow = (bool)n
                ? new Shadow { Brush = Colors.Black, Opacity = 0.08f, Radius = 16, Offset = new Point(0, 6) }
                : null);

    public bool HasShadow
    {
        get => (bool)GetValue(HasShadowProperty);
        set => SetValue(HasShadowProperty, value);
    }

    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(ButtonBaseEltenor));

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    /// <summary>
    /// No default; while unset, the text label falls back to its own text colour.
    /// </summary>
    public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ButtonBaseEltenor));

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public static readonly BindableProperty FontFamilyProperty =
        BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(ButtonBaseEltenor));

    public string FontFamily
    {
        get => (string)GetValue(FontFamilyProperty);
        set => SetValue(FontFamilyProperty, value);
    }

    /// <summary>
    /// 14 is used when no size is set.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty =
        BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ButtonBaseEltenor), 14d);

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    /// <summary>
    /// Defaults to None and passes straight to the text label; for example, Underline gives a
    /// link-style button.
    /// </summary>
    public static readonly BindableProperty TextDecorationsProperty =
        BindableProperty.Create(nameof(TextDecorations), typeof(TextDecorations), typeof(ButtonBaseEltenor), TextDecorations.None);

    public TextDecorations TextDecorations
    {
        get => (TextDecorations)GetValue(TextDecorationsProperty);
        set => SetValue(TextDecorationsProperty, value);
    }

    /// <summary>
    /// An icon-font code, drawn with IconFont.
    /// </summary>
    public static readonly BindableProperty IconProperty =
        BindableProperty.Create(nameof(Icon), typeof(string), typeof(ButtonBaseEltenor));

    public string Icon
    {
        get => (string)GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }

    public static readonly BindableProperty IconColorProperty =
        BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(ButtonBaseEltenor));

    public Color IconColor
    {
        get => (Color)GetValue(IconColorProperty);
        set => SetValue(IconColorProperty, value);
    }

    /// <summary>
    /// Defaults to the icon font family that the Icon codes are drawn with.
    /// </summary>
    public static readonly BindableProperty IconFontProperty =
        BindableProperty.Create(nameof(IconFont), typeof(string), typeof(ButtonBaseEltenor), "EltenorIconsFont");

    public string IconFont
    {
        get => (string)GetValue(IconFontProperty);
        set => SetValue(IconFontProperty, value);
    }

    /// <summary>
    /// 24 is used when no icon size is set.
    /// </summary>
    public static readonly BindableProperty IconSizeProperty =
        BindableProperty.Create(nameof(IconSize), typeof(double), typeof(ButtonBaseEltenor), 24d);

    public double IconSize
    {
        get => (double)GetValue(IconSizeProperty);
        set => SetValue(IconSizeProperty, value);
    }

    public ButtonBaseEltenor()
    {
        // Change callbacks do not fire for the default radius of 0, so the constructor sets the
        // starting square shape itself.
        StrokeShape = new RoundRectangle { CornerRadius = CornerRadius };
    }

    /// <summary>
    /// The label ignores touches, so taps reach the button itself.
    /// </summary>
    protected Label CreateTextLabel()
    {
        // Text is centred both ways, so the label can fill whatever cell a subclass gives it.
        var label = new Label
        {
            InputTransparent = true,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center
        };
        // Bindings use source: this, so the label follows the button's own properties and not its
        // BindingContext.
        label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
        label.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
        label.SetBinding(Label.FontFamilyProperty, new Binding(nameof(FontFamily), source: this));
        label.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));
        label.SetBinding(Label.TextDecorationsProperty, new Binding(nameof(TextDecorations), source: this));
        return label;
    }

    /// <summary>
    /// Works like CreateTextLabel, but for the icon. The label ignores touches, is centred, and is
    /// bound to Icon, IconColor, IconFont and IconSize.
    /// </summary>
    protected Label CreateIconLabel()
    {
        var label = new Label
        {
            InputTransparent = true,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center
        };
        // Icon holds an icon-font code, so it is shown as text drawn in IconFont.
        label.SetBinding(Label.TextProperty, new Binding(nameof(Icon), source: this));
        label.SetBinding(Label.TextColorProperty, new Binding(nameof(IconColor), source: this));
        label.SetBinding(Label.FontFamilyProperty, new Binding(nameof(IconFont), source: this));
        label.SetBinding(Label.FontSizeProperty, new Binding(nameof(IconSize), source: this));
        return label;
    }
}
