/*
 * Builds the main toolbar with a logo in the star column and a cart button that opens the
 * "Checkout" route, plus a count badge over that button. The badge starts from the IShoppingCar
 * shop list count and is kept current by SendTotalCheckoutItems messages. Each update re-runs
 * CheckShoppinCarStatus, which toggles the badge and the button margin on the UI thread.
 */
using CommunityToolkit.Mvvm.Messaging;
using GartaTra.Domain.Models.Messaging;
using GartaTra.Legacy.Services.Contracts;
using SimpleToolkit.SimpleShell;

namespace GartaTra.UI.NavigationToolbars;

public class MainNavigationToolbar : NavigationToolbarBaseEltenor
{
    private Label _count;
    private Frame _frame;

    #region Constructors

    public MainNavigationToolbar()
    {
        Initialize();
    }

    #endregion

    protected override void Initialize()
    {
        HeightRequest = 52;
        Padding = new Thickness(16, 0);
            
        ColumnDefinitions.Add(new ColumnDefinition {Width = GridLength.Star});
        ColumnDefinitions.Add(new ColumnDefinition {Width = DeviceInfo.Current.Platform == DevicePlatform.iOS ? 64 : 66 });

        // With no column or row given, the logo goes to column 0, the star column.
        this.Add(GetLogo);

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

        this.Add(ShoppingBangButton, 1, 0);

        _count = new Label()
        {
            FontSize = 12,
            FontFamily = "Roboto",
            TextColor = Color.FromRgba("#FFFFFF"),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
            Text = DependencyService.Get<IShoppingCar>().ShopList.Count.ToString()
        };

        // The badge is hidden at first and passes taps through to the cart button that shares
        // column 1.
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

        this.Add(_frame, 1, 0);

        CheckShoppinCarStatus();

        // Remove currently registered data of type SendTotalCheckoutItems
        WeakReferenceMessenger.Default.Unregister<SendTotalCheckoutItems>(this);

        // A second Register for the same recipient and message type throws, so the previous
        // handler is removed first. Values above zero are shown as they are; anything else becomes
        // "0".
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
    /// Only the exact text "0" hides the badge and resets the margin. For example, "5" shows the
    /// badge and adds a right margin of 4 on iOS or 6 elsewhere to the button.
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
