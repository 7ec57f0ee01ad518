/*
 * Draws one help topic as a white tappable row with a chevron, followed by a one-unit divider. The
 * title is bound with source: this, so a list must set Title and SelectedCommandParameter on the
 * template itself from each item. A tap reads the command and its parameter at that moment and
 * runs the command only when CanExecute allows.
 */
using GartaTra.UI.AppConstants;
using System.Windows.Input;

namespace GartaTra.UI.ItemTemplates;

/// <summary>
/// Help topic row: its title and a chevron; a tap runs SelectedCommand with
/// SelectedCommandParameter.
/// </summary>
public class HelpItemTemplate : ContentView
{
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(HelpItemTemplate));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public static readonly BindableProperty SelectedCommandProperty =
        BindableProperty.Create(nameof(SelectedCommand), typeof(ICommand), typeof(HelpItemTemplate));

    public ICommand SelectedCommand
    {
        get => (ICommand)GetValue(SelectedCommandProperty);
        set => SetValue(SelectedCommandProperty, value);
    }

    public static readonly BindableProperty SelectedCommandParameterProperty =
        BindableProperty.Create(nameof(SelectedCommandParameter), typeof(object), typeof(HelpItemTemplate));

    public object SelectedCommandParameter
    {
        get => GetValue(SelectedCommandParameterProperty);
        set => SetValue(SelectedCommandParameterProperty, value);
    }

    public HelpItemTemplate()
    {
        var title = new Label { FontFamily = "Roboto", FontSize = 14, TextColor = Color.FromArgb("#283238"), VerticalOptions = LayoutOptions.Center };
        title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

        var chevron = new Label
        {
            FontFamily = "EltenorIconsFont",
            FontSize = 20,
            Text = IconFontCodesConstants.ChevronRight,
            TextColor = Color.FromArgb("#586065"),
            VerticalOptions = LayoutOptions.Center
        };

        var row = new Grid
        {
            Padding = 16,
            ColumnSpacing = 8,
            BackgroundColor = Colors.White,
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) }
        };
        row.Add(title, 0, 0);
        row.Add(chevron, 1, 0);
        // The recognizer is on the row grid, so the divider below is outside the tap area.
        row.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() =>
        {
            // A null command or a false CanExecute makes the tap do nothing.
            if (SelectedCommand?.CanExecute(SelectedCommandParameter) == true)
                SelectedCommand.Execute(SelectedCommandParameter);
        }) });

        // The one-unit BoxView under the row acts as the divider between topics.
        Content = new VerticalStackLayout
        {
            Children = { row, new BoxView { HeightRequest = 1, Color = Color.FromArgb("#E8EAEB") } }
        };
    }
}
