using GartaTra.UI.AppConstants;
using GartaTra.UI.Buttons;
using Microsoft.Maui.Controls.Shapes;
using Mopups.Services;

namespace GartaTra.UI.Popups;

/// <summary>
/// Popup sheet that rises from the bottom of the screen: a grab bar, an optional close button and
/// the Body. The close button and a downward swipe call CloseInvokingAction.
/// </summary>
[ContentProperty(nameof(Body))]
public class BottomSheetBaseEltenor : BasePopup, IPopup
{
    public static readonly BindableProperty BodyProperty =
        BindableProperty.Create(nameof(Body), typeof(View), typeof(BottomSheetBaseEltenor),
            propertyChanged: (b, o, n) =>
            {
                var sheet = (BottomSheetBaseEltenor)b;
                if (o is View old)
                    sheet._layout.Remove(old);
                if (n is View body)
                    sheet._layout.Add(body, 0, 1);
            });

    public View Body
    {
        get => (View)GetValue(BodyProperty);
        set => SetValue(BodyProperty, value);
    }

    public static readonly BindableProperty ShowCloseButtonProperty =
        BindableProperty.Create(nameof(ShowCloseButton), typeof(bool), typeof(BottomSheetBaseEltenor), true);

    public bool ShowCloseButton
    {
        get => (bool)GetValue(ShowCloseButtonProperty);
        set => SetValue(ShowCloseButtonProperty, value);
    }

    /// <summary>
    /// Whether a downward swipe on the sheet closes it; the grab bar shows only then.
    /// </summary>
    public static readonly BindableProperty ClosedPanGestureModalEnabledProperty =
        BindableProperty.Create(nameof(ClosedPanGestureModalEnabled), typeof(bool), typeof(BottomSheetBaseEltenor), true);

    public bool ClosedPanGestureModalEnabled
    {
        get => (bool)GetValue(ClosedPanGestureModalEnabledProperty);
        set => SetValue(ClosedPanGestureModalEnabledProperty, value);
    }

    /// <summary>
    /// True stretches the sheet over the whole height instead of fitting its Body.
    /// </summary>
    public static readonly BindableProperty IsModalFullScreenProperty =
        BindableProperty.Create(nameof(IsModalFullScreen), typeof(bool), typeof(BottomSheetBaseEltenor), false,
            propertyChanged: (b, o, n) => ((BottomSheetBaseEltenor)b)._sheet.VerticalOptions = (bool)n ? LayoutOptions.Fill : LayoutOptions.End);

    public bool IsModalFullScreen
    {
        get => (bool)GetValue(IsModalFullScreenProperty);
        set => SetValue(IsModalFullScreenProperty, value);
    }

    /// <summary>
    /// Run by CloseInvokingAction once the sheet is closed.
    /// </summary>
    public Action Closed { get; set; }

    private readonly Grid _layout;
    private readonly Border _sheet;

    public BottomSheetBaseEltenor()
    {
        var grabBar = new BoxView
        {
            WidthRequest = 40,
            HeightRequest = 4,
            CornerRadius = 2,
            Color = Color.FromArgb("#D8DCDE"),
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Start
        };
        grabBar.SetBinding(IsVisibleProperty, new Binding(nameof(ClosedPanGestureModalEnabled), source: this));

        var closeButton = new ButtonIconEltenor
        {
            Icon = IconFontCodesConstants.Close,
            IconColor = Color.FromArgb("#283238"),
            WidthRequest = 48,
            HeightRequest = 48,
            HorizontalOptions = LayoutOptions.End,
            Command = new Command(async () => await CloseInvokingAction())
        };
        closeButton.SetBinding(IsVisibleProperty, new Binding(nameof(ShowCloseButton), source: this));

        _layout = new Grid { RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) } };
        _layout.Add(new Grid { MinimumHeightRequest = 16, Children = { grabBar, closeButton } }, 0, 0);

        _sheet = new Border
        {
            Padding = new Thickness(0, 8, 0, 0),
            StrokeThickness = 0,
            BackgroundColor = Colors.White,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(16, 16, 0, 0) },
            VerticalOptions = LayoutOptions.End,
            Content = _layout
        };
        var swipe = new SwipeGestureRecognizer { Direction = SwipeDirection.Down };
        swipe.Swiped += async (s, e) =>
        {
            if (ClosedPanGestureModalEnabled)
                await CloseInvokingAction();
        };
        _sheet.GestureRecognizers.Add(swipe);

        Content = _sheet;
    }

    /// <summary>
    /// Takes the sheet off the popup stack; does nothing when it is not shown.
    /// </summary>
    public async Task Close()
    {
        if (MopupService.Instance.PopupStack.Contains(this))
            await MopupService.Instance.RemovePageAsync(this, true);
    }

    /// <summary>
    /// Closes the sheet and then runs Closed; a sheet may override it to ask first.
    /// </summary>
    public virtual async Task CloseInvokingAction()
    {
        await Close();
        Closed?.Invoke();
    }
}
