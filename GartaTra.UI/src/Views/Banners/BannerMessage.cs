using GartaTra.UI.AppConstants;
using Microsoft.Maui.Controls.Shapes;

namespace GartaTra.UI.Views.Banners;

/// <summary>
/// Information banner: an icon and a message, with a close button that hides the banner.
/// </summary>
public class BannerMessage : ContentView
{
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(BannerMessage));

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(BannerMessage));

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public static readonly BindableProperty FontFamilyProperty =
        BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(BannerMessage));

    public string FontFamily
    {
        get => (string)GetValue(FontFamilyProperty);
        set => SetValue(FontFamilyProperty, value);
    }

    /// <summary>
    /// 14 is the message size when none is set; the icons stay at 20.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty =
        BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BannerMessage), 14d);

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    /// <summary>
    /// The callback runs only on a change, so the default false never calls it and the frame starts
    /// with no shadow.
    /// </summary>
    public static readonly BindableProperty HasShadowProperty =
        BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(BannerMessage), false,
            propertyChanged: (b, o, n) => ((BannerMessage)b)._frame.Shadow = (bool)n
                ? new Shadow { Brush = Colors.Black, Opacity = 0.08f, Radius = 16, Offset = new Point(0, 6) }
                : null);

    public bool HasShadow
    {
        get => (bool)GetValue(HasShadowProperty);
        set => SetValue(HasShadowProperty, value);
    }

    /// <summary>
    /// Defaults to true, so the close button shows unless turned off.
    /// </summary>
    public static readonly BindableProperty ShowCloseButtonProperty =
        BindableProperty.Create(nameof(ShowCloseButton), typeof(bool), typeof(BannerMessage), true);

    public bool ShowCloseButton
    {
        get => (bool)GetValue(ShowCloseButtonProperty);
        set => SetValue(ShowCloseButtonProperty, value);
    }

    private readonly Border _frame;

    public BannerMessage()
    {
        // The icon is always the info glyph; only its colour follows TextColor.
        var icon = new Label { FontFamily = "EltenorIconsFont", FontSize = 20, Text = IconFontCodesConstants.InfoOutline };
        icon.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));

        var text = new Label { VerticalOptions = LayoutOptions.Center };
        text.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
        text.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
        text.SetBinding(Label.FontFamilyProperty, new Binding(nameof(FontFamily), source: this));
        text.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));

        var close = new Label { FontFamily = "EltenorIconsFont", FontSize = 20, Text = IconFontCodesConstants.Close };
        close.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
        close.SetBinding(IsVisibleProperty, new Binding(nameof(ShowCloseButton), source: this));
        // Closing only sets IsVisible to false on the banner. No event is raised, and only setting
        // IsVisible back shows it again.
        close.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => IsVisible = false) });

        // Icon and close button size to their glyphs and the message takes the remaining width,
        // with 8 between columns.
        var grid = new Grid
        {
            ColumnSpacing = 8,
            ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) }
        };
        grid.Add(icon, 0, 0);
        grid.Add(text, 1, 0);
        grid.Add(close, 2, 0);

        _frame = new Border
        {
            Padding = 16,
            StrokeThickness = 0,
            StrokeShape = new RoundRectangle { CornerRadius = 8 },
            Content = grid
        };
        // The rounded frame paints this view's BackgroundColor; StrokeThickness 0 leaves it with
        // no outline.
        _frame.SetBinding(BackgroundColorProperty, new Binding(nameof(BackgroundColor), source: this));
        Content = _frame;
    }
}
