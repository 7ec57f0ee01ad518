/*
 * Text tab made of a title over a 4-high underline, both in one 40-high grid cell. The title sits
 * at 0.6 opacity, and a trigger raises it to full while IsSelected is true. The underline takes
 * the text colour and shows only while selected.
 */
namespace GartaTra.UI.Tabs;

/// <summary>
/// Text tab underlined while selected; unselected tabs show their title faded.
/// </summary>
public class UnderlinedTabItemEltenor : BaseTabItemEltenor
{
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(UnderlinedTabItemEltenor), string.Empty);

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public UnderlinedTabItemEltenor()
    {
        // Touches pass through the tab and its children to its host.
        InputTransparent = true;
        CascadeInputTransparent = true;

        var title = new Label { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, Opacity = 0.6 };
        title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        title.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
        title.SetBinding(Label.FontFamilyProperty, new Binding(nameof(FontFamily), source: this));
        title.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));
        // When IsSelected turns false again, the trigger undoes its setter and the opacity returns
        // to 0.6.
        var selected = new DataTrigger(typeof(Label)) { Binding = new Binding(nameof(IsSelected), source: this), Value = true };
        selected.Setters.Add(new Setter { Property = OpacityProperty, Value = 1d });
        title.Triggers.Add(selected);

        // Aligned to the end of the shared cell, the underline draws at the bottom. It spans the
        // width inside the 16 horizontal padding.
        var underline = new BoxView { HeightRequest = 4, VerticalOptions = LayoutOptions.End };
        underline.SetBinding(BoxView.ColorProperty, new Binding(nameof(TextColor), source: this));
        underline.SetBinding(IsVisibleProperty, new Binding(nameof(IsSelected), source: this));

        Content = new Grid { Padding = new Thickness(16, 0), HeightRequest = 40, Children = { title, underline } };
    }
}
