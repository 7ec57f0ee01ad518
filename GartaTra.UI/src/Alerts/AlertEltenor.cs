/*
 * Builds a banner in code: an icon label, a title label and a message label in a two-column grid,
 * inside a rounded border. Title, its font settings and AlertType are declared here. The icon,
 * colours, message text, font and background properties come from BaseAlertEltenor and are bound
 * by name. Every binding uses the alert itself as its source. The banner starts hidden, so
 * something outside this constructor must set IsVisible to show it.
 */
using GartaTra.UI.Enums;
using GartaTra.UI.Resources.Styles;
using Microsoft.Maui.Controls.Shapes;

namespace GartaTra.UI.Alerts;

/// <summary>
/// Banner with an icon, a title and a message; PrimaryAlertStyle in its own Resources colours it
/// by AlertType.
/// </summary>
public class AlertEltenor : BaseAlertEltenor
{
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(AlertEltenor));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public static readonly BindableProperty TitleFontFamilyProperty =
        BindableProperty.Create(nameof(TitleFontFamily), typeof(string), typeof(AlertEltenor));

    public string TitleFontFamily
    {
        get => (string)GetValue(TitleFontFamilyProperty);
        set => SetValue(TitleFontFamilyProperty, value);
    }

    /// <summary>
    /// 14 is used until a style or a caller sets another size.
    /// </summary>
    public static readonly BindableProperty TitleFontSizeProperty =
        BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(AlertEltenor), 14d);

    public double TitleFontSize
    {
        get => (double)GetValue(TitleFontSizeProperty);
        set => SetValue(TitleFontSizeProperty, value);
    }

    /// <summary>
    /// Only the default is set here; this class has no change callback for it.
    /// </summary>
    public static readonly BindableProperty AlertTypeProperty =
        BindableProperty.Create(nameof(AlertType), typeof(AlertType), typeof(AlertEltenor), AlertType.Informative);

    public AlertType AlertType
    {
        get => (AlertType)GetValue(AlertTypeProperty);
        set => SetValue(AlertTypeProperty, value);
    }

    public AlertEltenor()
    {
        // Assigning a new AlertStyles replaces any resource dictionary the control already had.
        Resources = new AlertStyles();
        VerticalOptions = LayoutOptions.Start;
        IsVisible = false;
        Margin = 16;

        // The glyph comes from the icon font, and its text and colour are bound below.
        var icon = new Label { FontFamily = "EltenorIconsFont", FontSize = 24, VerticalOptions = LayoutOptions.Center };
        // Each binding uses source: this, so the labels read the alert's own properties rather
        // than the BindingContext it inherits.
        icon.SetBinding(Label.TextProperty, new Binding(nameof(IconSource), source: this));
        icon.SetBinding(Label.TextColorProperty, new Binding(nameof(IconColor), source: this));

        var title = new Label { LineBreakMode = LineBreakMode.WordWrap };
        title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        title.SetBinding(Label.TextColorProperty, new Binding(nameof(TitleColor), source: this));
        title.SetBinding(Label.FontFamilyProperty, new Binding(nameof(TitleFontFamily), source: this));
        title.SetBinding(Label.FontSizeProperty, new Binding(nameof(TitleFontSize), source: this));

        var text = new Label { LineBreakMode = LineBreakMode.WordWrap };
        text.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
        text.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
        text.SetBinding(Label.FontFamilyProperty, new Binding(nameof(FontFamily), source: this));
        text.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));

        var grid = new Grid
        {
            ColumnSpacing = 8,
            RowSpacing = 4,
            ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star) },
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) }
        };
        // The icon sits in column 0 and spans both rows, staying beside both lines. The title
        // takes row 0 and the message row 1 of the star-sized column, where long text wraps.
        grid.Add(icon, 0, 0);
        Grid.SetRowSpan(icon, 2);
        grid.Add(title, 1, 0);
        grid.Add(text, 1, 1);

        // Taps pass through to this grid, whose gesture closes the banner.
        var frame = new Border
        {
            Padding = 16,
            StrokeThickness = 0,
            StrokeShape = new RoundRectangle { CornerRadius = 8 },
            InputTransparent = true,
            Content = grid
        };
        // The coloured, rounded box is the border, so its background is bound to
        // BackgroundViewColor rather than using the alert's own background.
        frame.SetBinding(BackgroundColorProperty, new Binding(nameof(BackgroundViewColor), source: this));
        // The border is the only child this constructor adds.
        Add(frame);
    }
}
