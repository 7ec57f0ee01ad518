using GartaTra.UI.Resources.Strings;

namespace GartaTra.UI.Views.General;

/// <summary>
/// Busy indicator with the loading message; it is shown only while IsRefreshing is true, so it can
/// lie over the content it stands in for.
/// </summary>
public class LoadingView : ContentView
{
    /// <summary>
    /// Defaults to false, so the view is hidden and the indicator idle until a binding sets it.
    /// </summary>
    public static readonly BindableProperty IsRefreshingProperty =
        BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(LoadingView), false);

    public bool IsRefreshing
    {
        get => (bool)GetValue(IsRefreshingProperty);
        set => SetValue(IsRefreshingProperty, value);
    }

    public LoadingView()
    {
        // Binding to itself ties visibility directly to IsRefreshing with no converter.
        SetBinding(IsVisibleProperty, new Binding(nameof(IsRefreshing), source: this));

        var indicator = new ActivityIndicator { Color = Color.FromArgb("#A82A3B"), HorizontalOptions = LayoutOptions.Center };
        // The spinner runs only while refreshing, so it does not animate while hidden.
        indicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(nameof(IsRefreshing), source: this));

        Content = new VerticalStackLayout
        {
            Spacing = 16,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
            Children =
            {
                indicator,
                new Label
                {
                    Text = AppStrings.LoadingMessage,
                    FontFamily = "Roboto",
                    FontSize = 14,
                    TextColor = Color.FromArgb("#283238"),
                    HorizontalTextAlignment = TextAlignment.Center
                }
            }
        };
    }
}
