/*
 * Help sheet built entirely in code. The constructor loads PopupStyles into Resources and applies
 * PrimaryHelpInfoPopupStyle to the sheet itself. It then builds a Body whose labels bind back to
 * the sheet's own properties, so a style setter or a caller's value reaches the view without any
 * binding context. Text makes each bound label, and Sample wraps one in a shaded, rounded box.
 */
using GartaTra.UI.Resources.Styles;
using Microsoft.Maui.Controls.Shapes;

namespace GartaTra.UI.Popups;

/// <summary>
/// Help sheet: an icon, the page Title, a description and two example texts in shaded boxes.
/// PrimaryHelpInfoPopupStyle gives its colours and fonts.
/// </summary>
public class HelpInformationBottomSheetEltenor : BottomSheetBaseEltenor
{
    /// <summary>
    /// Holds the icon's glyph text, shown in the icon font that the constructor fixes on the label.
    /// </summary>
    public static readonly BindableProperty IconSourceProperty =
        BindableProperty.Create(nameof(IconSource), typeof(string), typeof(HelpInformationBottomSheetEltenor));

    public string IconSource
    {
        get => (string)GetValue(IconSourceProperty);
        set => SetValue(IconSourceProperty, value);
    }

    /// <summary>
    /// Colour of the icon glyph. It has no default value; the style or the caller supplies it.
    /// </summary>
    public static readonly BindableProperty IconColorProperty =
        BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(HelpInformationBottomSheetEltenor));

    public Color IconColor
    {
        get => (Color)GetValue(IconColorProperty);
        set => SetValue(IconColorProperty, value);
    }

    public static readonly BindableProperty TitleColorProperty =
        BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(HelpInformationBottomSheetEltenor));

    public Color TitleColor
    {
        get => (Color)GetValue(TitleColorProperty);
        set => SetValue(TitleColorProperty, value);
    }

    public static readonly BindableProperty TitleFontFamilyProperty =
        BindableProperty.Create(nameof(TitleFontFamily), typeof(string), typeof(HelpInformationBottomSheetEltenor));

    public string TitleFontFamily
    {
        get => (string)GetValue(TitleFontFamilyProperty);
        set => SetValue(TitleFontFamilyProperty, value);
    }

    /// <summary>
    /// The default of 16 holds unless the style or the caller sets another size.
    /// </summary>
    public static readonly BindableProperty TitleFontSizeProperty =
        BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(HelpInformationBottomSheetEltenor), 16d);

    public double TitleFontSize
    {
        get => (double)GetValue(TitleFontSizeProperty);
        set => SetValue(TitleFontSizeProperty, value);
    }

    public static readonly BindableProperty DescriptionProperty =
        BindableProperty.Create(nameof(Description), typeof(string), typeof(HelpInformationBottomSheetEltenor));

    public string Description
    {
        get => (string)GetValue(DescriptionProperty);
        set => SetValue(DescriptionProperty, value);
    }

    public static readonly BindableProperty DescriptionColorProperty =
        BindableProperty.Create(nameof(DescriptionColor), typeof(Color), typeof(HelpInformationBottomSheetEltenor));

    public Color DescriptionColor
    {
        get => (Color)GetValue(DescriptionColorProperty);
        set => SetValue(DescriptionColorProperty, value);
    }

    public static readonly BindableProperty DescriptionFontFamilyProperty =
        BindableProperty.Create(nameof(DescriptionFontFamily), typeof(string), typeof(HelpInformationBottomSheetEltenor));

    public string DescriptionFontFamily
    {
        get => (string)GetValue(DescriptionFontFamilyProperty);
        set => SetValue(DescriptionFontFamilyProperty, value);
    }

    /// <summary>
    /// The default of 14 holds unless the style or the caller sets another size.
    /// </summary>
    public static readonly BindableProperty DescriptionFontSizeProperty =
        BindableProperty.Create(nameof(DescriptionFontSize), typeof(double), typeof(HelpInformationBottomSheetEltenor), 14d);

    public double DescriptionFontSize
    {
        get => (double)GetValue(DescriptionFontSizeProperty);
        set => SetValue(DescriptionFontSizeProperty, value);
    }

    /// <summary>
    /// Each sample gets its own box. A null or empty sample still shows its box, because nothing
    /// hides it.
    /// </summary>
    public static readonly BindableProperty Sample1Property =
        BindableProperty.Create(nameof(Sample1), typeof(string), typeof(HelpInformationBottomSheetEltenor));

    public string Sample1
    {
        get => (string)GetValue(Sample1Property);
        set => SetValue(Sample1Property, value);
    }

    public static readonly BindableProperty Sample2Property =
        BindableProperty.Create(nameof(Sample2), typeof(string), typeof(HelpInformationBottomSheetEltenor));

    public string Sample2
    {
        get => (string)GetValue(Sample2Property);
        set => SetValue(Sample2Property, value);
    }

    /// <summary>
    /// All three sample texts-related properties here, colour, font and size, are shared by both
    /// sample boxes.
    /// </summary>
    public static readonly BindableProperty SampleColorProperty =
        BindableProperty.Create(nameof(SampleColor), typeof(Color), typeof(HelpInformationBottomSheetEltenor));

    public Color SampleColor
    {
        get => (Color)GetValue(SampleColorProperty);
        set => SetValue(SampleColorProperty, value);
    }

    /// <summary>
    /// Background of both sample boxes, bound by Sample.
    /// </summary>
    public static readonly BindableProperty SampleBGColorProperty =
        BindableProperty.Create(nameof(SampleBGColor), typeof(Color), typeof(HelpInformationBottomSheetEltenor));

    public Color SampleBGColor
    {
        get => (Color)GetValue(SampleBGColorProperty);
        set => SetValue(SampleBGColorProperty, value);
    }

    public static readonly BindableProperty SampleFontFamilyProperty =
        BindableProperty.Create(nameof(SampleFontFamily), typeof(string), typeof(HelpInformationBottomSheetEltenor));

    public string SampleFontFamily
    {
        get => (string)GetValue(SampleFontFamilyProperty);
        set => SetValue(SampleFontFamilyProperty, value);
    }

    /// <summary>
    /// The default of 14 holds unless the style or the caller sets another size.
    /// </summary>
    public static readonly BindableProperty SampleFontSizeProperty =
        BindableProperty.Create(nameof(SampleFontSize), typeof(double), typeof(HelpInformationBottomSheetEltenor), 14d);

    public double SampleFontSize
    {
        get => (double)GetValue(SampleFontSizeProperty);
        set => SetValue(SampleFontSizeProperty, value);
    }

    public HelpInformationBottomSheetEltenor()
    {
        // Resources must be replaced before the lookup below, because the style key comes from
        // this dictionary. The indexer throws if the key is missing.
        Resources = new PopupStyles();
        Style = (Style)Resources["PrimaryHelpInfoPopupStyle"];

        // The null font paths make Text skip the font bindings. The icon therefore gets a fixed
        // font family and a size of 40 instead of bound values.
        var icon = Text(nameof(IconSource), nameof(IconColor), null, null);
        icon.FontFamily = "EltenorIconsFont";
        icon.FontSize = 40;
        icon.HorizontalOptions = LayoutOptions.Center;

        // The children stack top to bottom, 16 apart: icon, Title, description, then the two
        // samples. The 24 bottom padding keeps the last box off the screen edge.
        Body = new VerticalStackLayout
        {
            Spacing = 16,
            Padding = new Thickness(16, 0, 16, 24),
            Children =
            {
                icon,
                Text(nameof(Title), nameof(TitleColor), nameof(TitleFontFamily), nameof(TitleFontSize)),
                Text(nameof(Description), nameof(DescriptionColor), nameof(DescriptionFontFamily), nameof(DescriptionFontSize)),
                Sample(nameof(Sample1)),
                Sample(nameof(Sample2))
            }
        };
    }

    /// <summary>
    /// Every binding uses the sheet as its source, so the label ignores its own binding context.
    /// Font family and size are bound as a pair, and only when fontPath is given. With a null
    /// fontPath, sizePath is not read at all, as in the icon call.
    /// </summary>
    private Label Text(string textPath, string colorPath, string fontPath, string sizePath)
    {
        var label = new Label();
        label.SetBinding(Label.TextProperty, new Binding(textPath, source: this));
        label.SetBinding(Label.TextColorProperty, new Binding(colorPath, source: this));
        if (fontPath is not null)
        {
            label.SetBinding(Label.FontFamilyProperty, new Binding(fontPath, source: this));
            label.SetBinding(Label.FontSizeProperty, new Binding(sizePath, source: this));
        }
        return label;
    }

    private Border Sample(string textPath)
    {
        // A padding of 12 and a corner radius of 8 give each sample its shaded box. The inner
        // label takes the shared sample colour, font and size.
        var sample = new Border
        {
            Padding = 12,
            StrokeThickness = 0,
            StrokeShape = new RoundRectangle { CornerRadius = 8 },
            Content = Text(textPath, nameof(SampleColor), nameof(SampleFontFamily), nameof(SampleFontSize))
        };
        // The background is bound here rather than set in the initializer, so it follows
        // SampleBGColor when that changes later.
        sample.SetBinding(BackgroundColorProperty, new Binding(nameof(SampleBGColor), source: this));
        return sample;
    }
}
