/*
 * Square tab drawn as a bordered, rounded box. Inside, an icon-font glyph sits above the tab text.
 * The box's size, fill and outline are bound to WidthTab, HeightTab, ViewColor and BorderColor
 * from the base tab item, and every label binds to this tab, so changing those properties is
 * enough to restyle a selected tab.
 */
using Microsoft.Maui.Controls.Shapes;

namespace GartaTra.UI.Tabs;

/// <summary>
/// Square tab: an icon-font glyph over the text in a rounded box of WidthTab by HeightTab; styles
/// recolour the box when the tab is selected.
/// </summary>
public class SquareTabItemEltenor : BaseTabItemEltenor
{
    /// <summary>
    /// The default is empty, so the icon label shows no glyph until a code is set.
    /// </summary>
    public static readonly BindableProperty IconSourceProperty =
        BindableProperty.Create(nameof(IconSource), typeof(string), typeof(SquareTabItemEltenor), string.Empty);

    public string IconSource
    {
        get => (string)GetValue(IconSourceProperty);
        set => SetValue(IconSourceProperty, value);
    }

    public static readonly BindableProperty IconColorProperty =
        BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(SquareTabItemEltenor));

    public Color IconColor
    {
        get => (Color)GetValue(IconColorProperty);
        set => SetValue(IconColorProperty, value);
    }

    public SquareTabItemEltenor()
    {
        // The tab and all its children ignore touches, so taps fall through to whatever hosts the
        // tab.
        InputTransparent = true;
        CascadeInputTransparent = true;

        var icon = new Label { FontFamily = "EltenorIconsFont", FontSize = 24, HorizontalOptions = LayoutOptions.Center };
        icon.SetBinding(Label.TextProperty, new Binding(nameof(IconSource), source: this));
        icon.SetBinding(Label.TextColorProperty, new Binding(nameof(IconColor), source: this));

        var text = new Label { HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
        text.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
        text.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
        text.SetBinding(Label.FontFamilyProperty, new Binding(nameof(FontFamily), source: this));
        text.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));

        // The margin adds 4 on each side: with a WidthTab of 80, the tab takes 88 across.
        var box = new Border
        {
            Margin = 4,
            StrokeThickness = 1,
            StrokeShape = new RoundRectangle { CornerRadius = 8 },
            Content = new VerticalStackLayout { Spacing = 8, VerticalOptions = LayoutOptions.Center, Children = { icon, text } }
        };
        // Width and height are bound to the base's tab size, so every tab in a row can share one
        // size.
        box.SetBinding(WidthRequestProperty, new Binding(nameof(WidthTab), source: this));
        box.SetBinding(HeightRequestProperty, new Binding(nameof(HeightTab), source: this));
        box.SetBinding(BackgroundColorProperty, new Binding(nameof(ViewColor), source: this));
        box.SetBinding(Border.StrokeProperty, new Binding(nameof(BorderColor), source: this));
        Content = box;
    }
}
