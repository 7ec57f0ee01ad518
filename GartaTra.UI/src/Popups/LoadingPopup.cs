using GartaTra.UI.Resources.Strings;

namespace GartaTra.UI.Popups;

/// <summary>
/// Busy popup over the whole screen, with the loading message; the back button stays disabled
/// while it is shown.
/// </summary>
public class LoadingPopup : BasePopup
{
    public LoadingPopup()
    {
        Content = new VerticalStackLayout
        {
            Spacing = 16,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
            Children =
            {
                new ActivityIndicator { IsRunning = true, Color = Colors.White },
                new Label { Text = AppStrings.LoadingMessage, TextColor = Colors.White, FontFamily = "Roboto", FontSize = 14 }
            }
        };
    }
}
