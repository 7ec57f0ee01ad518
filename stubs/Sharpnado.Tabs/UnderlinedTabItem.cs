// Stands in for Sharpnado.Tabs.UnderlinedTabItem: a tab drawn as a label over an underline. It keeps
// the look a style sets; with no screen it draws nothing.
namespace Sharpnado.Tabs;

public class UnderlinedTabItem : TabItem
{
    public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(
        nameof(FontFamily), typeof(string), typeof(UnderlinedTabItem));

    public static readonly BindableProperty LabelSizeProperty = BindableProperty.Create(
        nameof(LabelSize), typeof(double), typeof(UnderlinedTabItem));

    public static readonly BindableProperty UnselectedLabelColorProperty = BindableProperty.Create(
        nameof(UnselectedLabelColor), typeof(Color), typeof(UnderlinedTabItem));

    public static readonly BindableProperty UnderlineAllTabProperty = BindableProperty.Create(
        nameof(UnderlineAllTab), typeof(bool), typeof(UnderlinedTabItem));

    public static readonly BindableProperty UnderlineHeightProperty = BindableProperty.Create(
        nameof(UnderlineHeight), typeof(double), typeof(UnderlinedTabItem));

    public string FontFamily
    {
        get => (string)GetValue(FontFamilyProperty);
        set => SetValue(FontFamilyProperty, value);
    }

    public double LabelSize
    {
        get => (double)GetValue(LabelSizeProperty);
        set => SetValue(LabelSizeProperty, value);
    }

    public Color UnselectedLabelColor
    {
        get => (Color)GetValue(UnselectedLabelColorProperty);
        set => SetValue(UnselectedLabelColorProperty, value);
    }

    public bool UnderlineAllTab
    {
        get => (bool)GetValue(UnderlineAllTabProperty);
        set => SetValue(UnderlineAllTabProperty, value);
    }

    public double UnderlineHeight
    {
        get => (double)GetValue(UnderlineHeightProperty);
        set => SetValue(UnderlineHeightProperty, value);
    }
}
