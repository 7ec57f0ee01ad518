using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using GartaTra.UI.Buttons;
using GartaTra.UI.CaptureView;
using GartaTra.UI.Labels;
using GartaTra.UI.Resources.Styles;
using GartaTra.UI.Touchables;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

/// <summary>
/// Content view that shows the OXXO payment reference of a checkout.
/// </summary>
public partial class OxxoPaymentReferenceContentView
{
    private CaptureViewEltenor captureView;
    private BarcodeGeneratorView barcodeView;
    private ButtonEltenor captureButton;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("captureView")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("barcodeView")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("captureButton")]
    private void InitializeComponent()
    {
        var resources = new ResourceDictionary();
        resources.MergedDictionaries.Add(new LabelStyles());
        resources.MergedDictionaries.Add(new ButtonStyles());
        resources.MergedDictionaries.Add(new BoxViewStyles());
        resources.MergedDictionaries.Add(new BorderStyles());
        Resources = resources;

        object FindResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }

        Style StyleOf(string key) => (Style)FindResource(key);

        captureView = new CaptureViewEltenor();
        barcodeView = new BarcodeGeneratorView();
        captureButton = new ButtonEltenor();

        var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
        NameScope.SetNameScope(this, nameScope);
        nameScope.RegisterName("captureView", captureView);
        if (captureView.StyleId == null)
            captureView.StyleId = "captureView";
        nameScope.RegisterName("barcodeView", barcodeView);
        if (barcodeView.StyleId == null)
            barcodeView.StyleId = "barcodeView";
        nameScope.RegisterName("captureButton", captureButton);
        if (captureButton.StyleId == null)
            captureButton.StyleId = "captureButton";

        var rootGrid = new Grid();

        var scrollView = new ScrollView
        {
            BackgroundColor = (Color)FindResource("Gray100")
        };

        var contentGrid = new Grid
        {
            Padding = new Thickness(24d, 0d),
            BackgroundColor = Colors.White,
            RowSpacing = 0d,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            },
            RowDefinitions =
            {
                new RowDefinition(new GridLength(28d)),
                new RowDefinition(new GridLength(50d)),
                new RowDefinition(new GridLength(18d)),
                new RowDefinition(new GridLength(30d)),
                new RowDefinition(new GridLength(8d)),
                new RowDefinition(new GridLength(17.5)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(17.5)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(17.5)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(25d)),
                new RowDefinition(new GridLength(140d)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(18d)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(24d)),
                new RowDefinition(new GridLength(16d)),
                new RowDefinition(new GridLength(16d)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(32d)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(16d)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(250d))
            }
        };

        // Success icon
        var iconLabel = new LabelEltenor
        {
            FontFamily = "EltenorIconsFont",
            TextColor = (Color)FindResource("SuccessMedium"),
            FontSize = 47d,
            HorizontalOptions = LayoutOptions.Center,
            Text = "\uE91F",
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(iconLabel, 1);
        Grid.SetColumnSpan(iconLabel, 2);
        contentGrid.Children.Add(iconLabel);

        var titleLabel = new LabelEltenor
        {
            HorizontalTextAlignment = TextAlignment.Center,
            Style = StyleOf("LargeHueMediumLabelStyle"),
            Text = "Realiza tu pago en OXXO"
        };
        Grid.SetRow(titleLabel, 3);
        Grid.SetColumnSpan(titleLabel, 2);
        contentGrid.Children.Add(titleLabel);

        var firstLine = new BoxView { Style = StyleOf("LineBoxViewStyle") };
        Grid.SetRow(firstLine, 5);
        Grid.SetColumnSpan(firstLine, 2);
        contentGrid.Children.Add(firstLine);

        // Amount
        var amountCaptionLabel = new LabelEltenor
        {
            Style = StyleOf("StandarTintLabelStyle"),
            Text = "Monto total a pagar:",
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(amountCaptionLabel, 6);
        Grid.SetColumn(amountCaptionLabel, 0);
        contentGrid.Children.Add(amountCaptionLabel);

        var amountLabel = new LabelEltenor
        {
            HorizontalTextAlignment = TextAlignment.End,
            Style = StyleOf("StandarHueLabelStyle"),
            VerticalOptions = LayoutOptions.Center
        };
        amountLabel.SetBinding(Label.TextProperty, new Binding("Amount", stringFormat: "{0:C}"));
        Grid.SetRow(amountLabel, 6);
        Grid.SetColumn(amountLabel, 1);
        contentGrid.Children.Add(amountLabel);

        var secondLine = new BoxView { Style = StyleOf("LineBoxViewStyle") };
        Grid.SetRow(secondLine, 7);
        Grid.SetColumnSpan(secondLine, 2);
        contentGrid.Children.Add(secondLine);

        // Reference number
        var referenceCaptionLabel = new LabelEltenor
        {
            Style = StyleOf("StandarTintLabelStyle"),
            Text = "Número de referencia:",
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(referenceCaptionLabel, 8);
        Grid.SetColumn(referenceCaptionLabel, 0);
        contentGrid.Children.Add(referenceCaptionLabel);

        var referenceLabel = new LabelEltenor
        {
            HorizontalTextAlignment = TextAlignment.End,
            Style = StyleOf("StandarHueLabelStyle"),
            VerticalOptions = LayoutOptions.Center
        };
        referenceLabel.SetBinding(Label.TextProperty, new Binding("ReferenceNumber"));
        Grid.SetRow(referenceLabel, 8);
        Grid.SetColumn(referenceLabel, 1);
        contentGrid.Children.Add(referenceLabel);

        var thirdLine = new BoxView { Style = StyleOf("LineBoxViewStyle") };
        Grid.SetRow(thirdLine, 9);
        Grid.SetColumnSpan(thirdLine, 2);
        contentGrid.Children.Add(thirdLine);

        var barcodeHintLabel = new LabelEltenor
        {
            Margin = new Thickness(0d, 10d, 0d, 0d),
            Style = StyleOf("SmallHueLabelStyle"),
            Text = "Puedes mostrar en caja este código de barras, impreso o desde tu celular para realizar el pago."
        };
        Grid.SetRow(barcodeHintLabel, 10);
        Grid.SetColumn(barcodeHintLabel, 0);
        Grid.SetColumnSpan(barcodeHintLabel, 2);
        contentGrid.Children.Add(barcodeHintLabel);

        // Barcode
        Grid.SetRow(barcodeView, 12);
        Grid.SetColumn(barcodeView, 0);
        Grid.SetColumnSpan(barcodeView, 2);
        barcodeView.SetValue(BarcodeGeneratorView.FormatProperty, BarcodeFormat.Code128);
        barcodeView.HeightRequest = 140d;
        barcodeView.HorizontalOptions = LayoutOptions.Center;
        barcodeView.VerticalOptions = LayoutOptions.Center;
        barcodeView.WidthRequest = 300d;
        barcodeView.SetBinding(BarcodeGeneratorView.ValueProperty, new Binding("ReferenceNumber"));
        contentGrid.Children.Add(barcodeView);

        var barcodeTextLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            Style = StyleOf("TextBigBlackFontMediumLabelStyle")
        };
        barcodeTextLabel.SetBinding(Label.TextProperty, new Binding("ReferenceNumber"));
        Grid.SetRow(barcodeTextLabel, 13);
        Grid.SetColumnSpan(barcodeTextLabel, 2);
        contentGrid.Children.Add(barcodeTextLabel);

        // Pawns summary card
        var summaryBorder = new Border
        {
            Style = StyleOf("StandarCardBorderStyle"),
            StrokeThickness = 0d
        };
        Grid.SetRow(summaryBorder, 15);
        Grid.SetColumn(summaryBorder, 0);
        Grid.SetColumnSpan(summaryBorder, 2);

        var summaryStack = new StackLayout
        {
            Padding = new Thickness(8d),
            Spacing = 0d
        };

        var pawnsList = new VerticalStackLayout
        {
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetRow(pawnsList, 0);
        Grid.SetColumnSpan(pawnsList, 2);
        pawnsList.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("PawnsPaymentOxxo"));
        var pawnsTemplate = CreatePaymentItemTemplate();
        BindableLayout.SetItemTemplate(pawnsList, pawnsTemplate);
        summaryStack.Children.Add(pawnsList);

        var summaryLine = new BoxView
        {
            Margin = new Thickness(0d, 0d, 0d, 8d),
            Style = StyleOf("LineBoxViewStyle")
        };
        Grid.SetRow(summaryLine, 1);
        Grid.SetColumnSpan(summaryLine, 2);
        summaryStack.Children.Add(summaryLine);

        var totalGrid = new Grid
        {
            Padding = new Thickness(0d, 8d, 0d, 8d),
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star)
            }
        };

        var totalCaptionLabel = new LabelEltenor
        {
            Style = StyleOf("StandarHueMediumLabelStyle"),
            Text = "Total a pagar:",
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(totalCaptionLabel, 0);
        Grid.SetColumn(totalCaptionLabel, 0);
        totalGrid.Children.Add(totalCaptionLabel);

        var totalLabel = new LabelEltenor
        {
            HorizontalTextAlignment = TextAlignment.End,
            Style = StyleOf("StandarHueMediumLabelStyle"),
            VerticalOptions = LayoutOptions.Center
        };
        totalLabel.SetBinding(Label.TextProperty, new Binding("Amount", stringFormat: "{0:C}"));
        Grid.SetRow(totalLabel, 0);
        Grid.SetColumn(totalLabel, 1);
        totalGrid.Children.Add(totalLabel);

        summaryStack.Children.Add(totalGrid);
        summaryBorder.Content = summaryStack;
        contentGrid.Children.Add(summaryBorder);

        // Payment steps
        var stepsTitleLabel = new LabelEltenor
        {
            Style = StyleOf("SmallTintBoldLabelStyle"),
            Text = "Realiza tu pago en OXXO con estos pasos:"
        };
        Grid.SetRow(stepsTitleLabel, 17);
        Grid.SetColumnSpan(stepsTitleLabel, 2);
        contentGrid.Children.Add(stepsTitleLabel);

        var stepsGrid = new Grid
        {
            ColumnSpacing = 8d,
            RowSpacing = 8d,
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(24d)),
                new ColumnDefinition(GridLength.Star)
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };
        Grid.SetRow(stepsGrid, 19);
        Grid.SetColumnSpan(stepsGrid, 2);

        var firstBullet = new LabelEltenor { Style = StyleOf("BulletSecondaryHueLabelStyle") };
        Grid.SetRow(firstBullet, 0);
        Grid.SetColumn(firstBullet, 0);
        stepsGrid.Children.Add(firstBullet);

        var firstStepLabel = new LabelEltenor
        {
            Style = StyleOf("SmallHueLabelStyle"),
            Text = "Podrás ir a la sucursal de OXXO antes de las 08:59 pm."
        };
        Grid.SetRow(firstStepLabel, 0);
        Grid.SetColumn(firstStepLabel, 1);
        stepsGrid.Children.Add(firstStepLabel);

        var secondBullet = new LabelEltenor { Style = StyleOf("BulletSecondaryHueLabelStyle") };
        Grid.SetRow(secondBullet, 1);
        Grid.SetColumn(secondBullet, 0);
        stepsGrid.Children.Add(secondBullet);

        var secondStepLabel = new LabelEltenor { Style = StyleOf("SmallHueLabelStyle") };
        Grid.SetRow(secondStepLabel, 1);
        Grid.SetColumn(secondStepLabel, 1);
        var secondStepText = new FormattedString();
        secondStepText.Spans.Add(new Span
        {
            Text = "Acércate al cajero y menciónale que deseas realizar el pago de tu contrato de empeño con el servicio: "
        });
        secondStepText.Spans.Add(new Span
        {
            FontFamily = "RobotoMedium",
            FontSize = 12d,
            Text = "EMPEÑOS ALTAVISTA PAGOS EN LINEA"
        });
        secondStepLabel.FormattedText = secondStepText;
        stepsGrid.Children.Add(secondStepLabel);

        var thirdBullet = new LabelEltenor { Style = StyleOf("BulletSecondaryHueLabelStyle") };
        Grid.SetRow(thirdBullet, 2);
        Grid.SetColumn(thirdBullet, 0);
        stepsGrid.Children.Add(thirdBullet);

        var thirdStepLabel = new LabelEltenor
        {
            Style = StyleOf("SmallHueLabelStyle"),
            Text = "Muestra el código de barras o comparte tu número de referencia en caja."
        };
        Grid.SetRow(thirdStepLabel, 2);
        Grid.SetColumn(thirdStepLabel, 1);
        stepsGrid.Children.Add(thirdStepLabel);

        var fourthBullet = new LabelEltenor { Style = StyleOf("BulletSecondaryHueLabelStyle") };
        Grid.SetRow(fourthBullet, 3);
        Grid.SetColumn(fourthBullet, 0);
        stepsGrid.Children.Add(fourthBullet);

        var fourthStepLabel = new LabelEltenor
        {
            Style = StyleOf("TextSmallBlackHueLabelStyle"),
            Text = "Realiza tu pago y ¡Listo!"
        };
        Grid.SetRow(fourthStepLabel, 3);
        Grid.SetColumn(fourthStepLabel, 1);
        stepsGrid.Children.Add(fourthStepLabel);

        contentGrid.Children.Add(stepsGrid);

        // Notice card
        var noticeBorder = new Border
        {
            Padding = new Thickness(22d),
            BackgroundColor = (Color)FindResource("Gray200"),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8d, 8d, 8d, 8d) },
            StrokeThickness = 0d
        };
        Grid.SetRow(noticeBorder, 21);
        Grid.SetColumnSpan(noticeBorder, 2);

        var noticeStack = new StackLayout();
        var noticeLabel = new LabelEltenor { Style = StyleOf("TextSmallBlackHueLabelStyle") };
        var noticeText = new FormattedString();
        noticeText.Spans.Add(new Span
        {
            FontFamily = "RobotoMedium",
            FontSize = 12d,
            Text = "Espera 24 horas para poder recuperar tu prenda en la sucursal donde empeñaste. "
        });
        noticeText.Spans.Add(new Span
        {
            Text = "Los pagos a través de OXXO podrían generar una comisión adicional al momento de hacer el pago de tu refrendo o desempeño."
        });
        noticeLabel.FormattedText = noticeText;
        noticeStack.Children.Add(noticeLabel);
        noticeBorder.Content = noticeStack;
        contentGrid.Children.Add(noticeBorder);

        // E-mail notice
        var emailLabel = new LabelEltenor { Style = StyleOf("SmallHueLabelStyle") };
        Grid.SetRow(emailLabel, 23);
        Grid.SetColumnSpan(emailLabel, 2);
        var emailText = new FormattedString();
        emailText.Spans.Add(new Span
        {
            FontFamily = "RobotoMedium",
            FontSize = 12d,
            Text = "Recibirás tu código de pago en OXXO en el correo: "
        });
        var emailSpan = new Span();
        emailSpan.SetBinding(Span.TextProperty, new Binding("Email"));
        emailText.Spans.Add(emailSpan);
        emailLabel.FormattedText = emailText;
        contentGrid.Children.Add(emailLabel);

        captureView.Content = contentGrid;
        scrollView.Content = captureView;
        rootGrid.Children.Add(scrollView);

        // Bottom buttons card
        var buttonsBorder = new Border
        {
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8d, 8d, 0d, 0d) },
            StrokeThickness = 0d,
            Style = StyleOf("StandarCardBorderStyle"),
            VerticalOptions = LayoutOptions.End,
            Shadow = new Shadow
            {
                Brush = Brush.Black,
                Opacity = 0.08f,
                Radius = 46f,
                Offset = new Point(0d, -40d)
            }
        };
        Grid.SetRow(buttonsBorder, 0);
        Grid.SetRowSpan(buttonsBorder, 2);

        var buttonsGrid = new Grid
        {
            RowSpacing = 16d,
            RowDefinitions =
            {
                new RowDefinition(new GridLength(48d)),
                new RowDefinition(new GridLength(48d)),
                new RowDefinition(new GridLength(48d))
            }
        };

        var downloadButton = new ButtonEltenor();
        Grid.SetRow(downloadButton, 0);
        downloadButton.SetBinding(TouchableEltenor.CommandProperty, new Binding("DownloadRefOxxoPdfCommand"));
        downloadButton.Style = StyleOf("PrimaryButtonStyle");
        downloadButton.SetValue(ButtonBaseEltenor.TextProperty, "Descargar tu código");
        buttonsGrid.Children.Add(downloadButton);

        Grid.SetRow(captureButton, 1);
        captureButton.Style = StyleOf("PrimaryButtonStyle");
        captureButton.SetValue(ButtonBaseEltenor.TextProperty, "Tomar captura de pantalla");
        buttonsGrid.Children.Add(captureButton);

        var backButton = new ButtonEltenor();
        Grid.SetRow(backButton, 2);
        backButton.SetBinding(TouchableEltenor.CommandProperty, new Binding("GoBackToPawnsCommand"));
        backButton.Style = StyleOf("TransparentButtonStyle");
        backButton.SetValue(ButtonBaseEltenor.TextProperty, "Volver a Mis empeños");
        backButton.SetValue(ButtonBaseEltenor.TextDecorationsProperty, TextDecorations.Underline);
        backButton.TextColor = (Color)FindResource("PrimaryHue");
        buttonsGrid.Children.Add(backButton);

        buttonsBorder.Content = buttonsGrid;
        rootGrid.Children.Add(buttonsBorder);

        Content = rootGrid;
    }
}
