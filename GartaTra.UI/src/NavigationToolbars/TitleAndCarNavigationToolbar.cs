/*
 * Builds a three-column toolbar with the title in the middle column and a cart button in the right
 * column. A small red badge sits over the cart button and shows how many items are in the cart.
 * The count comes from the registered IShoppingCar service when the toolbar is built. After that,
 * it changes only through SendTotalCheckoutItems messages. After each change,
 * CheckShoppinCarStatus reads the badge text to decide whether the badge shows and how far the
 * button is pushed left.
 */
using CommunityToolkit.Mvvm.Messaging;
using GartaTra.Domain.Models.Messaging;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.UI.Labels;
using SimpleToolkit;
using System;

namespace GartaTra.UI.NavigationToolbars
{
    public class TitleAndCarNavigationToolbar : NavigationToolbarBaseEltenor
    {
        /// <summary>
        /// Holds the badge text, which CheckShoppinCarStatus reads as the cart state. It must be
        /// assigned before that method runs.
        /// </summary>
        GartaTra.UI.Labels.LabelEltenor _count;

        Frame _frame;

        public TitleAndCarNavigationToolbar()
        {
            Initialize();
        }

        protected override void Initialize()
        {
            HeightRequest = 52;
            Padding = new Thickness(16, 0);
            // The side columns have equal widths, so the star column, and the title in it, stay
            // centred.
            ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = DeviceInfo.Current.Platform == DevicePlatform.iOS ? 64 : 66
            });
            ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = GridLength.Star
            });
            ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = DeviceInfo.Current.Platform == DevicePlatform.iOS ? 64 : 66
            });

            TitleLabel = GetTitleLabel;
            this.Add(TitleLabel, 1, 0);

            ShoppingBangButton = GetShoppingBangButton;
            // Route navigation to the "Checkout" page through the main thread so it runs on the UI
            // thread whatever thread fires the command.
            ShoppingBangButton.Command = new Command(async () => await MainThread.InvokeOnMainThreadAsync(async () => await SimpleToolkit.SimpleShell.SimpleShell.Current.GoToAsync("Checkout")));
            this.Add(ShoppingBangButton, 2, 0);
            // Reads the cart count once, at build time. Later changes arrive only through the
            // message handler below.
            _count = new Labels.LabelEltenor
            {
                FontSize = 12,
                FontFamily = "Roboto",
                TextColor = Colors.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Text = DependencyService.Get<IShoppingCar>().ShopList.Count.ToString()
            };
            // Shares column 2 with the button and hugs its top-right corner. Input transparency
            // lets taps on the badge reach the button underneath.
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

            // WeakReferenceMessenger throws if the same recipient registers twice for one message
            // type. Unregistering first lets Initialize run again without failing.
            WeakReferenceMessenger.Default.Unregister<SendTotalCheckoutItems>(this);
            WeakReferenceMessenger.Default.Register<SendTotalCheckoutItems>(this, (r, m) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // A zero or negative total is shown as "0", which hides the badge. For
                    // example, -1 displays as "0".
                    if (m.Value > 0)
                        _count.Text = m.Value.ToString();
                    else
                        _count.Text = "0";

                    CheckShoppinCarStatus();
                });
            });
        }

        /// <summary>
        /// Shows the badge only when its text is not exactly "0". When it shows, the button gets a
        /// right margin of 4 on iOS or 6 elsewhere.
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
                    _frame.Opacity = _count.Text.Equals("0") == false ? 1 : 0;
                    ShoppingBangButton.Margin = new Thickness(0, 0, DeviceInfo.Current.Platform == DevicePlatform.iOS ? 4 : 6, 0);
                }
            });
        }
    }
}
