using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using GartaTra.UI.Buttons;
using GartaTra.UI.Labels;
using BindableObject = Microsoft.Maui.Controls.BindableObject;
using GartaTra.UI.Resources.Styles;
using GartaTra.UI.Touchables;
using GartaTra.UI.Views.General;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews
{
    public partial class PaymentResultContentView : ContentView
    {
        private LabelEltenor _title, _paymentWasSuccessful, _amountPaid, _folioOperation, _emailPayment;
        private ContentView _body, _notice;
        private ButtonEltenor _downloadVoucherAlter, _seePawns;

        /// <summary>
        /// Resources must be assigned before any panel is built, because every FindStaticResource
        /// call made while building reads this dictionary first.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(new LabelStyles());
            resources.MergedDictionaries.Add(new ButtonStyles());
            resources.MergedDictionaries.Add(new BoxViewStyles());
            resources.MergedDictionaries.Add(new BorderStyles());
            Resources = resources;

            var root = new Grid();
            root.Children.Add(CreateSuccessPanel());
            root.Children.Add(CreateDeclinedPanel());
            root.Children.Add(CreatePendingPanel());
            root.Children.Add(CreateLoadingView());

            Content = root;
        }

        /// <summary>
        /// The success panel has a fixed 56 header and a scrolling details area below it. It is
        /// shown only while IsSuccessfulPayment is true.
        /// </summary>
        private Grid CreateSuccessPanel()
        {
            var successPanel = new Grid
            {
                BackgroundColor = (Color)FindStaticResource("Gray100"),
                RowDefinitions =
                {
                    new RowDefinition(new GridLength(56)),
                    new RowDefinition(GridLength.Star)
                }
            };
            successPanel.SetBinding(IsVisibleProperty, "IsSuccessfulPayment");

            var header = new Grid
            {
                BackgroundColor = (Color)FindStaticResource("PrimaryHue"),
                HeightRequest = 56
            };
            // The header stays in row 0, outside the ScrollView, so it does not scroll with the
            // details.
            Grid.SetRow(header, 0);

            _title = new LabelEltenor
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            _title.Triggers.Add(CreateTextTrigger("IsPendingPayment", "Pago en proceso de validación"));
            _title.Triggers.Add(CreateTextTrigger("IsSuccessfulPayment", "Pago realizado"));
            _title.Triggers.Add(CreateTextTrigger("IsPaymentDeclined", "Problema en el proceso de pago"));
            header.Children.Add(_title);
            successPanel.Children.Add(header);

            var scroll = new ScrollView();
            Grid.SetRow(scroll, 1);

            // These rows are fixed, so the child indexes below depend on this order. Rows 3, 5 and
            // 11 are 1.5-unit separator lines. Row 7 is the star row that takes the leftover
            // height. The final 170 row is empty space, so the last content can scroll clear of
            // the actions card that overlays the bottom of the panel.
            var details = new Grid
            {
                Padding = new Thickness(24, 0, 24, 24),
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star)
                },
                RowDefinitions =
                {
                    new RowDefinition(new GridLength(120)),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(new GridLength(16)),
                    new RowDefinition(new GridLength(1.5)),
                    new RowDefinition(new GridLength(43)),
                    new RowDefinition(new GridLength(1.5)),
                    new RowDefinition(new GridLength(43)),
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(new GridLength(24)),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(new GridLength(32)),
                    new RowDefinition(new GridLength(1.5)),
                    new RowDefinition(new GridLength(16)),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(new GridLength(5)),
                    new RowDefinition(new GridLength(170))
                }
            };

            var successIcon = new LabelEltenor
            {
                FontFamily = "EltenorIconsFont",
                TextColor = (Color)FindStaticResource("SuccessMedium"),
                FontSize = 50,
                HorizontalOptions = LayoutOptions.Center,
                Text = "\uE91F",
                VerticalOptions = LayoutOptions.Center
            };
            details.Children.Add(Place(successIcon, 0, columnSpan: 2));

            _paymentWasSuccessful = new LabelEltenor
            {
                HorizontalOptions = LayoutOptions.Center,
                Style = (Style)FindStaticResource("LargeHueLabelStyle"),
                VerticalOptions = LayoutOptions.Center
            };
            details.Children.Add(Place(_paymentWasSuccessful, 1, columnSpan: 2));

            var firstLine = new BoxView
            {
                BackgroundColor = (Color)FindStaticResource("Gray400"),
                Style = (Style)FindStaticResource("LineBoxViewStyle")
            };
            details.Children.Add(Place(firstLine, 3, columnSpan: 2));

            _amountPaid = new LabelEltenor
            {
                VerticalOptions = LayoutOptions.Center
            };
            details.Children.Add(Place(_amountPaid, 4));

            var amountValue = new LabelEltenor
            {
                HorizontalTextAlignment = TextAlignment.End,
                Style = (Style)FindStaticResource("LargeHueMediumLabelStyle"),
                VerticalOptions = LayoutOptions.Center
            };
            // The "C" format uses the current culture. With a culture whose symbol is "$" and two
            // decimals, a value of 1500.5 renders as "$1,500.50".
            amountValue.SetBinding(Label.TextProperty, new Binding("MontoPago", stringFormat: "{0:C}"));
            details.Children.Add(Place(amountValue, 4, column: 1));

            var secondLine = new BoxView
            {
                Style = (Style)FindStaticResource("LineBoxViewStyle")
            };
            details.Children.Add(Place(secondLine, 5, columnSpan: 2));

            _folioOperation = new LabelEltenor
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center
            };
            details.Children.Add(Place(_folioOperation, 6));

            var folioValue = new LabelEltenor
            {
                HorizontalTextAlignment = TextAlignment.End,
                Style = (Style)FindStaticResource("LargeHueMediumLabelStyle"),
                VerticalOptions = LayoutOptions.Center
            };
            folioValue.SetBinding(Label.TextProperty, "FolioTransaccion");
            details.Children.Add(Place(folioValue, 6, column: 1));

            _body = new ContentView();
            details.Children.Add(Place(_body, 7, columnSpan: 2));

            var noticeCard = new Border
            {
                Style = (Style)FindStaticResource("CardInfoLightBorderStyle")
            };
            var noticeGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(20)),
                    new ColumnDefinition(GridLength.Star)
                },
                ColumnSpacing = 8
            };
            var noticeIcon = new LabelEltenor
            {
                Style = (Style)FindStaticResource("IconInfoLabelStyle")
            };
            Grid.SetColumn(noticeIcon, 0);
            noticeGrid.Children.Add(noticeIcon);

            _notice = new ContentView
            {
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(_notice, 1);
            noticeGrid.Children.Add(_notice);

            noticeCard.Content = noticeGrid;
            details.Children.Add(Place(noticeCard, 9, columnSpan: 2));

            var thirdLine = new BoxView
            {
                Style = (Style)FindStaticResource("LineBoxViewStyle")
            };
            details.Children.Add(Place(thirdLine, 11, columnSpan: 2));

            _emailPayment = new LabelEltenor();
            details.Children.Add(Place(_emailPayment, 13, columnSpan: 2));

            scroll.Content = details;
            successPanel.Children.Add(scroll);

            var actions = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(new GridLength(48)),
                    new RowDefinition(new GridLength(48)),
                    new RowDefinition(new GridLength(8))
                },
                RowSpacing = 0
            };

            // Both buttons are bound by path to commands on the BindingContext, so the command
            // names must match that context's members.
            _downloadVoucherAlter = new ButtonEltenor();
            Grid.SetRow(_downloadVoucherAlter, 0);
            _downloadVoucherAlter.SetBinding(TouchableEltenor.CommandProperty, "DownloadReceiptCommand");
            _downloadVoucherAlter.Style = (Style)FindStaticResource("PrimaryButtonStyle");
            actions.Children.Add(_downloadVoucherAlter);

            _seePawns = new ButtonEltenor();
            Grid.SetRow(_seePawns, 1);
            _seePawns.SetValue(ButtonBaseEltenor.TextDecorationsProperty, TextDecorations.Underline);
            _seePawns.SetBinding(TouchableEltenor.CommandProperty, "ClosePageCommand");
            actions.Children.Add(_seePawns);

            // The card spans both panel rows and is aligned to the end, so it floats over the
            // bottom of the scroll area instead of taking a row of its own. The negative Y offset
            // casts the shadow upward onto the content above it.
            var actionsCard = new Border
            {
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8, 8, 0, 0) },
                StrokeThickness = 0,
                Style = (Style)FindStaticResource("StandarCardBorderStyle"),
                VerticalOptions = LayoutOptions.End,
                Shadow = new Shadow
                {
                    Brush = Brush.Black,
                    Opacity = 0.08f,
                    Radius = 46f,
                    Offset = new Point(0, -40)
                },
                Content = actions
            };
            // Row 0 with a span of 2 covers the 56 header row plus the star row. Together with End
            // alignment, this pins the card to the bottom of the panel.
            Grid.SetRow(actionsCard, 0);
            Grid.SetRowSpan(actionsCard, 2);
            successPanel.Children.Add(actionsCard);

            return successPanel;
        }

        /// <summary>
        /// This panel is shown only while IsPaymentDeclined is true. Its three rows are the
        /// message, the contact bar and the retry card, sized star, auto and auto.
        /// </summary>
        private Grid CreateDeclinedPanel()
        {
            var declinedPanel = new Grid
            {
                BackgroundColor = (Color)FindStaticResource("Gray100"),
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)
                }
            };
            declinedPanel.SetBinding(IsVisibleProperty, "IsPaymentDeclined");

            declinedPanel.Children.Add(CreateMessageStack(
                "\uE940",
                "El pago no pudo ser procesado",
                "Hubo un error con el proceso de pago. Por favor inténtalo de nuevo. Si el problema persiste, contacta a tu entidad financiera para autorizar esta operación."));
            declinedPanel.Children.Add(CreateContactBar(new Thickness(16, 16, 16, 26), 10));
            declinedPanel.Children.Add(CreateRetryCard());

            return declinedPanel;
        }

        /// <summary>
        /// This panel has the same three-row layout as the declined panel, and its visibility is
        /// driven by IsPendingPayment.
        /// </summary>
        private Grid CreatePendingPanel()
        {
            var pendingPanel = new Grid();
            pendingPanel.SetBinding(IsVisibleProperty, "IsPendingPayment");
            pendingPanel.BackgroundColor = (Color)FindStaticResource("Gray100");
            pendingPanel.RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto));

            pendingPanel.Children.Add(CreateMessageStack(
                "\uE903",
                "Tu pago se encuentra en proceso de validación",
                " Tu operación se encuentra en estado de validación por parte del banco. Por favor espera 30 minutos e inténtalo de nuevo."));
            pendingPanel.Children.Add(CreateContactBar(new Thickness(16), 0));
            pendingPanel.Children.Add(CreateRetryCard());

            return pendingPanel;
        }

        /// <summary>
        /// The loader starts in the refreshing state and has no binding of its own. It keeps
        /// covering the panels until one of the three outcome flags turns true, and then a trigger
        /// switches IsRefreshing off.
        /// </summary>
        private LoadingView CreateLoadingView()
        {
            var loading = new LoadingView();
            Grid.SetRow(loading, 0);
            loading.SetValue(LoadingView.IsRefreshingProperty, true);
            loading.Triggers.Add(CreateLoadingTrigger("IsPaymentDeclined"));
            loading.Triggers.Add(CreateLoadingTrigger("IsSuccessfulPayment"));
            loading.Triggers.Add(CreateLoadingTrigger("IsPendingPayment"));
            return loading;
        }

        /// <summary>
        /// The message stack goes in the panel's star row (row 0 by default) and is centered there.
        /// Its icon, title, line and message are spaced 24 apart.
        /// </summary>
        private VerticalStackLayout CreateMessageStack(string icon, string title, string message)
        {
            var stack = new VerticalStackLayout
            {
                Margin = new Thickness(24),
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 24,
                VerticalOptions = LayoutOptions.Center
            };

            var iconLabel = new LabelEltenor
            {
                Margin = new Thickness(0, 10),
                FontFamily = "EltenorIconsFont",
                FontSize = 50,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = (Color)FindStaticResource("PrimaryHue"),
                Text = icon,
                VerticalOptions = LayoutOptions.Center
            };
            stack.Children.Add(iconLabel);

            var titleLabel = new LabelEltenor
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)FindStaticResource("BigHueMediumLabelStyle"),
                Text = title
            };
            stack.Children.Add(titleLabel);

            var line = new BoxView
            {
                Style = (Style)FindStaticResource("LineBoxViewStyle")
            };
            Grid.SetRow(line, 2);
            stack.Children.Add(line);

            var messageLabel = new LabelEltenor
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)FindStaticResource("LargeHueLabelStyle"),
                Text = message
            };
            stack.Children.Add(messageLabel);

            return stack;
        }

        /// <summary>
        /// The declined and pending panels share this bar and differ only in padding and shift. The
        /// bar goes in row 1, between the message and the retry card.
        /// </summary>
        private Grid CreateContactBar(Thickness padding, double translationY)
        {
            var contactBar = new Grid
            {
                Padding = padding,
                BackgroundColor = (Color)FindStaticResource("Gray300"),
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(36)),
                    new ColumnDefinition(new GridLength(36))
                },
                ColumnSpacing = 16
            };
            Grid.SetRow(contactBar, 1);
            // The default TranslationY is 0, so skipping the assignment for 0 leaves the bar
            // unshifted. The declined panel passes 10, which moves the bar 10 units down without
            // changing its layout slot.
            if (translationY != 0)
                contactBar.TranslationY = translationY;

            var contactLabel = new Label
            {
                FontFamily = "RobotoBold",
                FontSize = 16,
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)FindStaticResource("BigTitleBlackLabelStyle"),
                Text = "Llámanos o escríbenos",
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(contactLabel, 0);
            Grid.SetColumn(contactLabel, 0);
            contactBar.Children.Add(contactLabel);

            contactBar.Children.Add(CreateContactImage("phone_circle.png", "HelpCallCommand", 1));
            contactBar.Children.Add(CreateContactImage("whats_app_circle", "OpenWhatsAppCommand", 2));

            return contactBar;
        }

        /// <summary>
        /// The image becomes tappable through a gesture recognizer whose command is bound by path.
        /// That path resolves against the BindingContext the image inherits.
        /// </summary>
        private static Image CreateContactImage(string file, string commandPath, int column)
        {
            var image = new Image
            {
                HeightRequest = 36,
                HorizontalOptions = LayoutOptions.Center,
                Source = ImageSource.FromFile(file),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(image, column);

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            image.GestureRecognizers.Add(tap);

            return image;
        }

        /// <summary>
        /// Retry binds to ClosePageCommand, the same command the success panel's second button
        /// uses. The card sits in row 2 with End alignment, so it stays at the bottom below the
        /// contact bar.
        /// </summary>
        private Border CreateRetryCard()
        {
            var retryButton = new ButtonEltenor
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            retryButton.SetBinding(TouchableEltenor.CommandProperty, "ClosePageCommand");
            retryButton.Style = (Style)FindStaticResource("PrimaryButtonStyle");
            retryButton.SetValue(ButtonBaseEltenor.TextProperty, "Reintentar pago");

            var retryCard = new Border
            {
                Padding = new Thickness(16, 16, 16, 24),
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8, 8, 0, 0) },
                StrokeThickness = 0,
                Style = (Style)FindStaticResource("StandarCardBorderStyle"),
                VerticalOptions = LayoutOptions.End,
                Content = retryButton
            };
            Grid.SetRow(retryCard, 2);

            return retryCard;
        }

        /// <summary>
        /// This builds a trigger that sets the label text only while the flag at the given path is
        /// true. When no flag is true, the text falls back to whatever the label had without the
        /// trigger.
        /// </summary>
        private static DataTrigger CreateTextTrigger(string path, string text)
        {
            return new DataTrigger(typeof(LabelEltenor))
            {
                Binding = new Binding(path),
                Value = "True",
                Setters =
                {
                    new Setter { Property = Label.TextProperty, Value = text }
                }
            };
        }

        /// <summary>
        /// This builds a trigger that switches IsRefreshing off when the flag at the given path
        /// becomes true. When the flag goes back to false, the trigger's setter is withdrawn and
        /// the loader returns to the refreshing value set above.
        /// </summary>
        private static DataTrigger CreateLoadingTrigger(string path)
        {
            return new DataTrigger(typeof(LoadingView))
            {
                Binding = new Binding(path),
                Value = "True",
                Setters =
                {
                    new Setter { Property = LoadingView.IsRefreshingProperty, Value = false }
                }
            };
        }

        /// <summary>
        /// This helper sets row, column and span together. Because the span is always written, a
        /// view placed with the defaults gets a span of 1 even if it had a wider span before.
        /// </summary>
        private static T Place<T>(T view, int row, int column = 0, int columnSpan = 1) where T : BindableObject
        {
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            Grid.SetColumnSpan(view, columnSpan);
            return view;
        }

        /// <summary>
        /// The lookup checks this view's merged dictionaries first and then the application
        /// resources. It returns null when the key is found in neither. The callers cast the result
        /// directly, so a missing Style or Color key reaches the property as null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
