/*
 * Defines a Sharpnado TabItem subclass that declares bindable values for a tab's look and size:
 * view, border and text colors, font family and size, caption text, and tab height and width. Each
 * value is a BindableProperty with its own default, so it can be set from XAML, bound or styled.
 * Each CLR property only forwards to GetValue and SetValue. Nothing in this class reads these
 * values.
 */
using Microsoft.Maui.Graphics;
using Sharpnado.Tabs;

namespace GartaTra.UI.Tabs;

public class BaseTabItemEltenor : TabItem
{
    public Color ViewColor
    {
        get => (Color)GetValue(ViewColorProperty);
        set => SetValue(ViewColorProperty, value);
    }

    /// <summary>
    /// All three color properties default to opaque white, parsed from the hex string, so until set
    /// each reads back as white.
    /// </summary>
    public static readonly BindableProperty ViewColorProperty = BindableProperty.Create(
nameof(ViewColor),
typeof(Color),
typeof(BaseTabItemEltenor),
Color.FromArgb("#FFFFFF"));

    public Color BorderColor
    {
        get => (Color)GetValue(BorderColorProperty);
        set => SetValue(BorderColorProperty, value);
    }

    public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(
nameof(BorderColor),
typeof(Color),
typeof(BaseTabItemEltenor),
Color.FromArgb("#FFFFFF"));

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
nameof(TextColor),
typeof(Color),
typeof(BaseTabItemEltenor),
Color.FromArgb("#FFFFFF"));

    public string FontFamily
    {
        get => (string)GetValue(FontFamilyProperty);
        set => SetValue(FontFamilyProperty, value);
    }

    public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(
    nameof(FontFamily),
    typeof(string),
    typeof(BaseTabItemEltenor),
    "RobotoMedium");

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    /// <summary>
    /// The default has to be the double literal 14.0 because BindableProperty.Create checks the
    /// default against the declared type. An int 14 would throw when the static field is
    /// initialized.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
    nameof(FontSize),
    typeof(double),
    typeof(BaseTabItemEltenor),
    14.0);

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    /// <summary>
    /// Defaults to an empty string rather than null, so reading Text before it is set yields "".
    /// </summary>
    public static readonly BindableProperty TextProperty = BindableProperty.Create(
nameof(Text),
typeof(string),
typeof(BaseTabItemEltenor),
string.Empty);

    public int HeightTab
    {
        get => (int)GetValue(HeightTabProperty);
        set => SetValue(HeightTabProperty, value);
    }


    /// <summary>
    /// Unlike FontSize, height and width are int properties, each defaulting to 80, so they hold
    /// whole units only.
    /// </summary>
    public static readonly BindableProperty HeightTabProperty = BindableProperty.Create(
    nameof(HeightTab),
    typeof(int),
    typeof(BaseTabItemEltenor),
    80);

    public int WidthTab
    {
        get => (int)GetValue(WidthTabProperty);
        set => SetValue(WidthTabProperty, value);
    }


    public static readonly BindableProperty WidthTabProperty = BindableProperty.Create(
        nameof(WidthTab),
        typeof(int),
        typeof(BaseTabItemEltenor),
        80);

    protected override void OnBadgeChanged(BadgeView oldBadge)
    {
    }
}
