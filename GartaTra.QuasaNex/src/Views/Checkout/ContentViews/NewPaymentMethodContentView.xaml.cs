/*
 * Builds a card-entry checkout form in code and keeps it in step with a
 * NewPaymentMethodPageViewModel held in BindingContext. InitializeComponent creates each entry
 * through CreateValueEntry, which binds the entry's text, validity and helper text to a Value,
 * IsValid and Error path on the view model, then hooks TextChanged and Unfocused handlers. On each
 * keystroke a handler copies the new text into the matching field and, for every field but the
 * alias, calls Validate. On losing focus a handler clears that field's Error and the entry's
 * HelperStyle. Styles and colors come through GetResource, which checks the view's dictionaries
 * before the application's.
 */
namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Controls.Shapes;
using GartaTra.QuasaNex.ViewModels.Checkout;
using GartaTra.UI.Entries;
using GartaTra.UI.Inputs;
using GartaTra.UI.Labels;
using BindableObject = Microsoft.Maui.Controls.BindableObject;
using GartaTra.UI.Resources.Styles;
using GartaTra.UI.Views.Banners;
using GartaTra.UI.Views.General;

public partial class NewPaymentMethodContentView : ContentView
{
    /// <summary>
    /// Set once in InitializeComponent; checkSave's IsEnabled is bound to the view model's
    /// CanAddCard.
    /// </summary>
    private CheckBox checkManifest;
    private CheckBox checkSave;
    private BannerMessage autoSaveMessage;

    /// <summary>
    /// Casts on every access, so a BindingContext of another type makes each handler throw
    /// InvalidCastException, and a null one fails on the first member access.
    /// </summary>
    private NewPaymentMethodPageViewModel ViewModel => (NewPaymentMethodPageViewModel)BindingContext;

    public NewPaymentMethodContentView()
    {
        InitializeComponent();
    }

    public new event EventHandler Appearing;
    public new event EventHandler Disappearing;

    public void CardNumberValueTextChanged(object? sender, TextChangedEventArgs args)
    {
        // The value is written before Validate so the check runs on the new text rather than the
        // previous one.
        this.ViewModel.CardNumberValue.Value = args.NewTextValue;
        this.ViewModel.CardNumberValue.Validate();
    }

    public void CardNumberValueUnfocused(object? sender, FocusEventArgs args)
    {
        if (sender is EntryEltenor entryEltenor)
        {
            // Emptying Error clears the bound helper text, so the message stays hidden until the
            // next edit revalidates; senders that are not EntryEltenor are ignored.
            this.ViewModel.CardNumberValue.Error = string.Empty;
            entryEltenor.HelperStyle = null;
        }
    }

    public void CardHolderNameValueTextChanged(object? sender, TextChangedEventArgs args)
    {
        this.ViewModel.CardHolderNameValue.Value = args.NewTextValue;
        this.ViewModel.CardHolderNameValue.Validate();
    }

    public void CardHolderNameValueUnfocused(object? sender, FocusEventArgs args)
    {
        if (sender is EntryEltenor entryEltenor)
        {
            this.ViewModel.CardHolderNameValue.Error = string.Empty;
            entryEltenor.HelperStyle = null;
        }
    }

    public void CardMonthDateValueTextChanged(object? sender, TextChangedEventArgs args)
    {
        this.ViewModel.CardMonthDateValue.Value = args.NewTextValue;
        this.ViewModel.CardMonthDateValue.Validate();
    }

    public void CardMonthDateValueUnfocused(object? sender, FocusEventArgs args)
    {
        if (sender is EntryEltenor entryEltenor)
        {
            this.ViewModel.CardMonthDateValue.Error = string.Empty;
            entryEltenor.HelperStyle = null;
        }
    }

    public void CardYearDateValueTextChanged(object? sender, TextChangedEventArgs args)
    {
        this.ViewModel.CardYearDateValue.Value = args.NewTextValue;
        this.ViewModel.CardYearDateValue.Validate();
    }

    public void CardYearDateValueUnfocused(object? sender, FocusEventArgs args)
    {
        if (sender is EntryEltenor entryEltenor)
        {
            this.ViewModel.CardYearDateValue.Error = string.Empty;
            entryEltenor.HelperStyle = null;
        }
    }

    public void CardCvvValueUnfocused(object? sender, FocusEventArgs args)
    {
        if (sender is EntryEltenor entryEltenor)
        {
            this.ViewModel.CardCvvValue.Error = string.Empty;
            entryEltenor.HelperStyle = null;
        }
    }

    public void CardCvvValueTextChanged(object? sender, TextChangedEventArgs args)
    {
        this.ViewModel.CardCvvValue.Value = args.NewTextValue;
        this.ViewModel.CardCvvValue.Validate();
    }

    public void AliasValueTextChanged(object? sender, TextChangedEventArgs args)
    {
        // Alias is stored without a Validate call, unlike the card fields.
        this.ViewModel.AliasValue.Value = args.NewTextValue;
    }

    public void AliasValueUnfocused(object? sender, FocusEventArgs args)
    {
        if (sender is EntryEltenor entryEltenor)
        {
            this.ViewModel.AliasValue.Error = string.Empty;
            entryEltenor.HelperStyle = null;
        }
    }

    public void OpenPopupNewValue(object? sender, FocusEventArgs args)
    {
    }

    /// <summary>
    /// Resources must be assigned before the first GetResource call, since lookups read
    /// this.Resources; entryStyle builds on the shared entry style and adds a helper font size and
    /// icon.
    /// </summary>
    [MemberNotNull(nameof(checkManifest), nameof(checkSave), nameof(autoSaveMessage))]
    private void InitializeComponent()
    {
        var resources = new ResourceDictionary();
        resources.MergedDictionaries.Add(new LabelStyles());
        resources.MergedDictionaries.Add(new EntryStyles());
        resources.MergedDictionaries.Add(new ButtonStyles());
        this.Resources = resources;

        var entryStyle = new Style(typeof(EntryEltenor))
        {
            BasedOn = this.GetResource<Style>("PrimaryEntryEltenorStyleWithState"),
        };
        entryStyle.Setters.Add(new Setter { Property = BaseEntryEltenor.HelperFontSizeProperty, Value = 12d });
        entryStyle.Setters.Add(new Setter { Property = BaseEntryEltenor.HelperIconSourceProperty, Value = "\uE953" });
        resources.Add("EntryStyle", entryStyle);

        var formGrid = new Grid
        {
            Padding = new Thickness(16),
            ColumnSpacing = 8,
            RowSpacing = 8,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(100)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(100)),
            },
        };

        var titleLabel = new LabelEltenor
        {
            Margin = new Thickness(0, 8),
            Style = this.GetResource<Style>("LargeHueMediumLabelStyle"),
            Text = "Introduce los datos de la tarjeta",
        };
        PlaceInGrid(titleLabel, 0, 0, 2);
        formGrid.Children.Add(titleLabel);

        var cardNumberEntry = CreateValueEntry("CardNumberValue", entryStyle);
        cardNumberEntry.StyleId = nameof(cardNumberEntry);
        cardNumberEntry.SetValue(BaseEntryEltenor.TitleProperty, "Numero de tarjeta (16 digitos)");
        cardNumberEntry.SetValue(BaseEntryEltenor.EntryKeyboardProperty, Keyboard.Numeric);
        cardNumberEntry.SetValue(BaseEntryEltenor.IsOnlyDigitsProperty, true);
        cardNumberEntry.TextChanged += this.CardNumberValueTextChanged;
        cardNumberEntry.Unfocused += this.CardNumberValueUnfocused;
        PlaceInGrid(cardNumberEntry, 1, 0, 2);
        formGrid.Children.Add(cardNumberEntry);

        var cardHolderNameEntry = CreateValueEntry("CardHolderNameValue", entryStyle);
        cardHolderNameEntry.StyleId = nameof(cardHolderNameEntry);
        cardHolderNameEntry.SetValue(BaseEntryEltenor.TitleProperty, "Nombre del titular");
        cardHolderNameEntry.TextChanged += this.CardHolderNameValueTextChanged;
        cardHolderNameEntry.Unfocused += this.CardHolderNameValueUnfocused;
        PlaceInGrid(cardHolderNameEntry, 2, 0, 2);
        formGrid.Children.Add(cardHolderNameEntry);

        var expirationGrid = new Grid
        {
            ColumnSpacing = 8,
            RowSpacing = 8,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
            },
        };
        PlaceInGrid(expirationGrid, 3, 0, 2);

        var expirationLabel = new LabelEltenor
        {
            FontFamily = "Roboto",
            FontSize = 14,
            Text = "Fecha de vencimiento",
            TextColor = this.GetResource<Color>("SecondaryHue"),
        };
        PlaceInGrid(expirationLabel, 0, 0, 2);
        expirationGrid.Children.Add(expirationLabel);

        var cardMonthEntry = CreateValueEntry("CardMonthDateValue", entryStyle);
        cardMonthEntry.StyleId = nameof(cardMonthEntry);
        cardMonthEntry.SetValue(BaseEntryEltenor.EntryKeyboardProperty, Keyboard.Numeric);
        cardMonthEntry.SetValue(BaseEntryEltenor.IsOnlyDigitsProperty, true);
        cardMonthEntry.SetValue(BaseEntryEltenor.PlaceholderProperty, "MM");
        cardMonthEntry.SetValue(BaseEntryEltenor.TitleFontSizeProperty, 12d);
        this.ConfigureHelpIcon(cardMonthEntry, "OpenHelpInfDateExpiredCommand");
        cardMonthEntry.TextChanged += this.CardMonthDateValueTextChanged;
        cardMonthEntry.Unfocused += this.CardMonthDateValueUnfocused;
        PlaceInGrid(cardMonthEntry, 1, 0);
        expirationGrid.Children.Add(cardMonthEntry);

        var cardYearEntry = CreateValueEntry("CardYearDateValue", entryStyle);
        cardYearEntry.StyleId = nameof(cardYearEntry);
        cardYearEntry.SetValue(BaseEntryEltenor.EntryKeyboardProperty, Keyboard.Numeric);
        cardYearEntry.SetValue(BaseEntryEltenor.IsOnlyDigitsProperty, true);
        cardYearEntry.SetValue(BaseEntryEltenor.PlaceholderProperty, "AA");
        cardYearEntry.SetValue(BaseEntryEltenor.TitleFontSizeProperty, 12d);
        this.ConfigureHelpIcon(cardYearEntry, "OpenHelpInfDateExpiredCommand");
        cardYearEntry.TextChanged += this.CardYearDateValueTextChanged;
        cardYearEntry.Unfocused += this.CardYearDateValueUnfocused;
        PlaceInGrid(cardYearEntry, 1, 1);
        expirationGrid.Children.Add(cardYearEntry);

        formGrid.Children.Add(expirationGrid);

        var cardCvvEntry = CreateValueEntry("CardCvvValue", entryStyle);
        cardCvvEntry.StyleId = nameof(cardCvvEntry);
        cardCvvEntry.SetValue(BaseEntryEltenor.TitleProperty, "CVV");
        cardCvvEntry.SetValue(BaseEntryEltenor.EntryKeyboardProperty, Keyboard.Numeric);
        cardCvvEntry.SetValue(BaseEntryEltenor.IsOnlyDigitsProperty, true);
        cardCvvEntry.SetValue(BaseEntryEltenor.IsPasswordProperty, true);
        this.ConfigureHelpIcon(cardCvvEntry, "OpenHelpInfCvvCommand");
        cardCvvEntry.TextChanged += this.CardCvvValueTextChanged;
        cardCvvEntry.Unfocused += this.CardCvvValueUnfocused;
        PlaceInGrid(cardCvvEntry, 4, 0);
        formGrid.Children.Add(cardCvvEntry);

        var aliasEntry = CreateValueEntry("AliasValue", entryStyle);
        aliasEntry.StyleId = nameof(aliasEntry);
        aliasEntry.SetValue(BaseEntryEltenor.TitleProperty, "Alias");
        aliasEntry.Margin = new Thickness(0, 0, 0, 16);
        aliasEntry.SetValue(BaseEntryEltenor.ReturnTypeProperty, ReturnType.Done);
        aliasEntry.VerticalOptions = LayoutOptions.Start;
        aliasEntry.TextChanged += this.AliasValueTextChanged;
        aliasEntry.Unfocused += this.AliasValueUnfocused;
        PlaceInGrid(aliasEntry, 4, 1);
        formGrid.Children.Add(aliasEntry);

        this.checkManifest = this.CreateCheckBox("AcceptanceTerms");
        this.checkManifest.StyleId = nameof(checkManifest);
        PlaceInGrid(this.checkManifest, 5, 0, 2);
        formGrid.Children.Add(this.checkManifest);

        this.checkSave = this.CreateCheckBox("SaveCard");
        this.checkSave.StyleId = nameof(checkSave);
        this.checkSave.SetBinding(VisualElement.IsEnabledProperty, "CanAddCard");
        PlaceInGrid(this.checkSave, 6, 0, 2);
        formGrid.Children.Add(this.checkSave);

        this.autoSaveMessage = new BannerMessage
        {
            StyleId = nameof(autoSaveMessage),
            BackgroundColor = this.GetResource<Color>("Gray300"),
            TextColor = this.GetResource<Color>("SecondaryHue"),
        };
        this.autoSaveMessage.SetValue(BannerMessage.FontFamilyProperty, "Roboto");
        this.autoSaveMessage.SetValue(BannerMessage.FontSizeProperty, 12d);
        this.autoSaveMessage.SetValue(BannerMessage.HasShadowProperty, true);
        this.autoSaveMessage.SetValue(BannerMessage.ShowCloseButtonProperty, false);
        PlaceInGrid(this.autoSaveMessage, 7, 0, 2);
        formGrid.Children.Add(this.autoSaveMessage);

        var bankBrandsImage = new Image
        {
            Aspect = Aspect.AspectFit,
            HorizontalOptions = LayoutOptions.Center,
            Source = ImageSource.FromFile("bankbrands.png"),
        };
        PlaceInGrid(bankBrandsImage, 8, 0, 2);
        formGrid.Children.Add(bankBrandsImage);

        var secureIcon = new Image
        {
            Margin = new Thickness(0),
            HeightRequest = 25,
            WidthRequest = 25,
            Source = ImageSource.FromFile("secure_icon.png"),
        };

        var secureText = new FormattedString();
        secureText.Spans.Add(new Span { FontFamily = "Roboto", Text = "Todos los pagos se procesan con" });
        secureText.Spans.Add(new Span { Text = " " });
        secureText.Spans.Add(new Span
        {
            FontFamily = "RobotoBold",
            Text = "3D-Secure",
            TextColor = this.GetResource<Color>("InfoDark"),
        });

        var secureLabel = new LabelEltenor
        {
            Style = this.GetResource<Style>("SmallHueLabelStyle"),
            VerticalOptions = LayoutOptions.Center,
            FormattedText = secureText,
        };

        var secureStack = new StackLayout
        {
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.Center,
            Orientation = StackOrientation.Horizontal,
            Spacing = 4,
        };
        secureStack.Children.Add(secureIcon);
        secureStack.Children.Add(secureLabel);

        var secureBorder = new Border
        {
            Padding = new Thickness(9),
            BackgroundColor = this.GetResource<Color>("InfoLight"),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8) },
            StrokeThickness = 0,
            Content = secureStack,
        };
        PlaceInGrid(secureBorder, 9, 0, 2);
        formGrid.Children.Add(secureBorder);

        var scrollView = new ScrollView
        {
            BackgroundColor = this.GetResource<Color>("Gray100"),
            Content = formGrid,
        };

        var footer = new CheckoutFooterView
        {
            VerticalOptions = LayoutOptions.End,
        };
        footer.SetBinding(CheckoutFooterView.CommandCheckoutProperty, "PaymentCommand");
        footer.SetValue(CheckoutFooterView.TitleButtonCheckoutProperty, "Pagar");
        footer.SetBinding(CheckoutFooterView.TotalProperty, "Total");

        var rootGrid = new Grid();
        rootGrid.Children.Add(scrollView);
        rootGrid.Children.Add(footer);

        this.Content = rootGrid;
    }

    /// <summary>
    /// Paths are relative to BindingContext, so for "CardCvvValue" the entry reads
    /// CardCvvValue.Error, CardCvvValue.IsValid and CardCvvValue.Value once a context is set.
    /// </summary>
    private static EntryEltenor CreateValueEntry(string valuePath, Style style)
    {
        var entry = new EntryEltenor { Style = style };
        entry.SetBinding(BaseEntryEltenor.HelperTextProperty, $"{valuePath}.Error");
        entry.SetBinding(BaseEntryEltenor.IsValidProperty, $"{valuePath}.IsValid");
        entry.SetBinding(BaseEntryEltenor.TextProperty, $"{valuePath}.Value");
        return entry;
    }

    /// <summary>
    /// A tap on the trailing icon runs the view-model command named by commandPath, such as
    /// OpenHelpInfCvvCommand for the CVV entry.
    /// </summary>
    private void ConfigureHelpIcon(EntryEltenor entry, string commandPath)
    {
        entry.SetValue(BaseEntryEltenor.IsTrailingIconVisibleProperty, true);
        entry.TrailingIconColor = this.GetResource<Color>("SecondaryHue");
        entry.SetValue(BaseEntryEltenor.TrailingIconSourceProperty, "\uE949");
        entry.SetBinding(BaseEntryEltenor.TrailingIconTappedCommandProperty, commandPath);
        entry.VerticalOptions = LayoutOptions.Start;
    }

    /// <summary>
    /// The box's checked state is bound to the given view-model path, and it gets a PrimaryHue fill
    /// while checked.
    /// </summary>
    private CheckBox CreateCheckBox(string isCheckedPath)
    {
        var checkBox = new CheckBox
        {
            BorderColor = this.GetResource<Color>("PrimaryHue"),
            TextColor = this.GetResource<Color>("SecondaryHue"),
        };
        checkBox.SetValue(CheckBox.FontFamilyProperty, "Roboto");
        checkBox.SetValue(CheckBox.FontSizeProperty, 14d);
        checkBox.SetBinding(CheckBox.IsCheckedProperty, isCheckedPath);
        checkBox.Triggers.Add(this.CreateCheckedTrigger(checkBox));
        checkBox.Triggers.Add(this.CreateCheckedTrigger(checkBox));
        return checkBox;
    }

    private DataTrigger CreateCheckedTrigger(CheckBox checkBox)
    {
        // Binding to the box itself rather than the view model makes the trigger follow the state
        // the box displays.
        var trigger = new DataTrigger(typeof(CheckBox))
        {
            Binding = new Binding("IsChecked", source: checkBox),
            Value = "True",
        };
        trigger.Setters.Add(new Setter
        {
            Property = CheckBox.BoxBackgroundColorProperty,
            Value = this.GetResource<Color>("PrimaryHue"),
        });
        return trigger;
    }

    /// <summary>
    /// These attached values only take effect once the view sits in a Grid; row 5 with span 2, for
    /// example, covers both form columns.
    /// </summary>
    private static void PlaceInGrid(BindableObject view, int row, int column, int columnSpan = 1)
    {
        Grid.SetRow(view, row);
        Grid.SetColumn(view, column);
        Grid.SetColumnSpan(view, columnSpan);
    }

    /// <summary>
    /// Looks in this view's Resources, merged dictionaries included, then in Application.Current; a
    /// missing key throws KeyNotFoundException, and a value of another type fails the cast.
    /// </summary>
    private T GetResource<T>(string key)
    {
        if (this.Resources.TryGetValue(key, out var value))
        {
            return (T)value;
        }

        if (Application.Current is not null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return (T)value;
        }

        throw new KeyNotFoundException($"Resource '{key}' not found.");
    }
}
