/*
 * Builds a toolbar with a back button, a title and a cart button that navigates to the "Checkout"
 * route, with a count badge laid over that button. The badge text starts from the IShoppingCar
 * shop list count and is then replaced by each SendTotalCheckoutItems message. After every change,
 * CheckShoppinCarStatus shows or hides the badge on the UI thread.
 */
using CommunityToolkit.Mvvm.Messaging;
using GartaTra.Domain.Models.Messaging;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.UI.Labels;
using SimpleToolkit.SimpleShell;
using System;

namespace GartaTra.UI.NavigationToolbars;

public class BackTitleAndCarNavigationToolbar : NavigationToolbarBaseEltenor
{
    private LabelEltenor _count;
    private Frame _frame;

    #region Constructors

    public BackTitleAndCarNavigationToolbar()
    {
        Initialize();
    }

    #endregion

    protected override void Initialize()
    {
        HeightRequest = 52;
        Padding = new Thickness(16, 0);

        // The two side columns share one width (64 on iOS, 66 elsewhere), so the title column
        // between them stays centred.
        ColumnDefinitions.Add(new ColumnDefinition { Width = DeviceInfo.Current.Platform == DevicePlatform.iOS ? 64 : 66 });
        ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        ColumnDefinitions.Add(new ColumnDefinition { Width = DeviceInfo.Current.Platform == DevicePlatform.iOS ? 64 : 66 });

        BackButton = GetBackButton;
        this.Add(BackButton, 0, 0);

        TitleLabel = GetTitleLabel;
        this.Add(TitleLabel, 1, 0);

        ShoppingBangButton = GetShoppingBangButton;

        ShoppingBangButton.Command =
            new Command(
                async void () =>
                {
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        await SimpleShell.Current.GoToAsync("Checkout");
                    });
                });

        this.Add(ShoppingBangButton, 2, 0);

        _count = new LabelEltenor()
        {
            FontSize = 12,
            FontFamily = "Roboto",
            TextColor = Color.FromRgba("#FFFFFF"),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
            Text = DependencyService.Get<IShoppingCar>().ShopList.Count.ToString()
        };

        // The badge starts invisible and ignores input, so taps in column 2 still reach the cart
        // button beneath it. CheckShoppinCarStatus later sets the real opacity.
        _frame = new Frame()
        {
            Opacity = 0,
            BackgroundColor = Color.FromArgb("#C74B5B"),
            BorderColor = Color.FromArgb("#C74B5B"),
            Padding = new Thickness(4, 2),
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.End,
            Margin = new Thickness(0, DeviceInfo.Current.Platform == DevicePlatform.iOS ? 7 : 5, 0, 0),
            CornerRadius = 4,
            Content = _count,
            HasShadow = false,
            InputTransparent = true,
            CascadeInputTransparent = true
        };

        this.Add(_frame, 2, 0);

        CheckShoppinCarStatus();

        // Remove currently registered data of type SendTotalCheckoutItems
        WeakReferenceMessenger.Default.Unregister<SendTotalCheckoutItems>(this);

        // Register throws if this recipient already holds a handler for the message type, which is
        // why the handler is unregistered first. A value of zero or less is shown as "0": a value
        // of 3 gives "3" and a visible badge, while -1 gives "0" and hides it.
        WeakReferenceMessenger.Default.Register<SendTotalCheckoutItems>(this, (r, m) =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (m.Value > 0)
                {
                    _count.Text = m.Value.ToString();
                }
                else
                {
                    _count.Text = "0";
                }

                CheckShoppinCarStatus();
            });
        });
    }

    /// <summary>
    /// The text "0" hides the badge and clears the button margin. Any other text shows the badge
    /// and gives the button a right margin of 4 on iOS or 6 elsewhere. The check is queued on the
    /// main thread even when the caller is already on it.
    /// </summary>
    private void CheckShoppinCarStatus()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (_count.Text.Equals("0"))
            {
                _frame.Opacity = 0;
                ShoppingBangButton.Margin = 0;
            }
            else
            {
                _frame.Opacity = !_count.Text.Equals("0") ? 1 : 0;
                ShoppingBangButton.Margin = new Thickness(0, 0, DeviceInfo.Current.Platform == DevicePlatform.iOS ? 4 : 6, 0);
            }
                
        });
    }
}
