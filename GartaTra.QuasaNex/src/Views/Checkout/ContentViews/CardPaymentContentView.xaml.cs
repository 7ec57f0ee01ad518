/*
 * Builds the card-payment part of checkout in code: a title, then an expander whose header
 * describes card payment and whose body holds the saved cards, an edit/cancel button, an add-card
 * action and a reminder. The constructor runs InitializeComponent, which creates the expander,
 * registers names, installs the style dictionaries, and then calls the Create builders, which read
 * styles and colors through FindResource. Most bindings resolve against the inherited
 * BindingContext. CustomerCards feeds the list, and its Count drives the triggers from
 * CreateVisibilityTrigger that show or hide parts at zero and three cards.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using GartaTra.UI.AppConstants;
using GartaTra.UI.Buttons;
using GartaTra.UI.Labels;
using GartaTra.UI.Resources.Strings;
using GartaTra.UI.Resources.Styles;
using GartaTra.UI.Touchables;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class CardPaymentContentView : ContentView
{
    /// <summary>
    /// Always refers to this view. It is used as an explicit Binding source, so paths such as
    /// "BindingContext.IsDelete" read this view's BindingContext rather than the target element's
    /// own.
    /// </summary>
    private CardPaymentContentView cardPayment;
    /// <summary>
    /// Created at the very start of InitializeComponent, because CreateHeader binds the chevron
    /// trigger to it and CardsExpanders passes it to BorderStyles.
    /// </summary>
    private Expander cardsExpanders;

    public CardPaymentContentView()
	{
		InitializeComponent();
	}

    /// <summary>
    /// Runs on every expand and on every collapse of cardsExpanders and hands the expander to
    /// BorderStyles.SetActiveHeaderBorderStyle; the event args are not read.
    /// </summary>
    void CardsExpanders(object sender, CommunityToolkit.Maui.Core.ExpandedChangedEventArgs e)
    {
        BorderStyles.SetActiveHeaderBorderStyle(cardsExpanders);
    }

    /// <summary>
    /// MemberNotNull lets nullable analysis treat both fields as assigned once this returns.
    /// Resources is assigned before any builder runs, because every FindResource call searches it
    /// first. An existing name scope is reused, and StyleId is filled only while it is still null.
    /// The expander's Command is bound to LoadCustomerCardsCommand with IsPaymentCardExpanded as
    /// its parameter, and IsExpanded is bound to the same property.
    /// </summary>
    [MemberNotNull(nameof(cardPayment), nameof(cardsExpanders))]
    private void InitializeComponent()
    {
        cardsExpanders = new Expander();
        cardPayment = this;

        var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
        NameScope.SetNameScope(this, nameScope);
        nameScope.RegisterName("cardPayment", this);
        StyleId ??= "cardPayment";
        nameScope.RegisterName("cardsExpanders", cardsExpanders);
        cardsExpanders.StyleId ??= "cardsExpanders";

        var resources = new ResourceDictionary();
        resources.MergedDictionaries.Add(new LabelStyles());
        resources.MergedDictionaries.Add(new ButtonStyles());
        resources.MergedDictionaries.Add(new BorderStyles());
        Resources = resources;

        var rootLayout = new VerticalStackLayout
        {
            Padding = new Thickness(16, 24, 14, 16),
            Spacing = 16
        };

        var chooseCardLabel = new LabelEltenor
        {
            Style = FindResource<Style>("LargeHueMediumLabelStyle"),
            Text = AppStrings.ChooseCardLabel
        };
        rootLayout.Children.Add(chooseCardLabel);

        cardsExpanders.ExpandedChanged += CardsExpanders;
        cardsExpanders.SetBinding(Expander.CommandProperty, "LoadCustomerCardsCommand");
        cardsExpanders.SetBinding(Expander.CommandParameterProperty, "IsPaymentCardExpanded");
        cardsExpanders.SetBinding(Expander.IsExpandedProperty, "IsPaymentCardExpanded");

        cardsExpanders.Header = CreateHeader();
        cardsExpanders.Content = CreateCardsContent();

        rootLayout.Children.Add(cardsExpanders);
        Content = rootLayout;
    }

    private Border CreateHeader()
    {
        var headerBorder = new Border
        {
            Style = FindResource<Style>("StandarCardBorderStyle")
        };

        // The three labels sit in the star column, and the chevron sits in the auto column
        // spanning all three rows. InputTransparent keeps the grid and its labels from taking
        // touches, so taps fall through to the header beneath.
        var headerGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)),
            InputTransparent = true,
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)),
            RowSpacing = 8
        };

        var cardIconLabel = new LabelEltenor
        {
            Style = FindResource<Style>("IconCardPaymentLabelStyle"),
            Text = "\uE91A"
        };
        Grid.SetRow(cardIconLabel, 0);
        Grid.SetColumn(cardIconLabel, 0);
        headerGrid.Children.Add(cardIconLabel);

        var paymentWithCardLabel = new LabelEltenor
        {
            Style = FindResource<Style>("StandarHueLabelStyle"),
            Text = AppStrings.PaymentWithCardLabel
        };
        Grid.SetRow(paymentWithCardLabel, 1);
        Grid.SetColumn(paymentWithCardLabel, 0);
        headerGrid.Children.Add(paymentWithCardLabel);

        var paymentWithCardOrDebitLabel = new LabelEltenor
        {
            Style = FindResource<Style>("SmallTintLabelStyle"),
            Text = AppStrings.PaymentWithCardOrDebitLabel
        };
        Grid.SetRow(paymentWithCardOrDebitLabel, 2);
        Grid.SetColumn(paymentWithCardOrDebitLabel, 0);
        headerGrid.Children.Add(paymentWithCardOrDebitLabel);

        var chevronLabel = new LabelEltenor
        {
            Style = FindResource<Style>("ChevronCardPaymentLabelStyle")
        };
        Grid.SetRow(chevronLabel, 0);
        // The span of 3 matches the three row definitions, so the chevron is centred against the
        // whole header text block.
        Grid.SetRowSpan(chevronLabel, 3);
        Grid.SetColumn(chevronLabel, 1);

        // While cardsExpanders.IsExpanded is true, RotationX becomes 180 and flips the chevron.
        // When it turns false, the trigger undoes its setter and the previous rotation returns.
        var expandedTrigger = new DataTrigger(typeof(LabelEltenor))
        {
            Binding = new Binding("IsExpanded", source: cardsExpanders),
            Value = "True"
        };
        expandedTrigger.Setters.Add(new Setter { Property = VisualElement.RotationXProperty, Value = 180d });
        chevronLabel.Triggers.Add(expandedTrigger);
        headerGrid.Children.Add(chevronLabel);

        headerBorder.Content = headerGrid;
        return headerBorder;
    }

    /// <summary>
    /// Four auto rows and two columns. The builders place their own children with Grid calls; a
    /// child given no row or column, like whichCardLabel, lands in row 0, column 0.
    /// </summary>
    private Grid CreateCardsContent()
    {
        var cardsGrid = new Grid
        {
            Padding = new Thickness(8, 16, 8, 0),
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)),
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)),
            RowSpacing = 8
        };

        var whichCardLabel = new LabelEltenor
        {
            Style = FindResource<Style>("StandarHueMediumLabelStyle"),
            Text = AppStrings.WhichCardWillYouPayWithLabel
        };
        // Hidden while CustomerCards.Count is 0, so a customer with no saved cards sees only the
        // list's empty view and not this question.
        whichCardLabel.Triggers.Add(CreateVisibilityTrigger(typeof(LabelEltenor), "0", false));
        cardsGrid.Children.Add(whichCardLabel);

        cardsGrid.Children.Add(CreateEditCardsButton());
        cardsGrid.Children.Add(CreateCardsList());
        // The add section and the reminder share row 3, but their triggers make them swap at three
        // cards. With 0, 1 or 2 cards the add section shows and the reminder stays hidden; at
        // exactly 3 the reminder replaces it.
        cardsGrid.Children.Add(CreateAddCardSection());
        cardsGrid.Children.Add(CreateMaxCardsReminder());

        return cardsGrid;
    }

    private ButtonEltenor CreateEditCardsButton()
    {
        var editCardsButton = new ButtonEltenor();
        Grid.SetRow(editCardsButton, 0);
        Grid.SetColumn(editCardsButton, 1);
        editCardsButton.SetValue(Border.PaddingProperty, new Thickness(0));
        // The binding goes through cardPayment, so the command is read from this view's
        // BindingContext.
        editCardsButton.SetBinding(TouchableEltenor.CommandProperty, new Binding("BindingContext.EditCardsCommand", source: cardPayment));
        editCardsButton.SetValue(ButtonBaseEltenor.CornerRadiusProperty, 8d);
        editCardsButton.SetValue(ButtonBaseEltenor.FontSizeProperty, 14d);
        editCardsButton.TextColor = FindResource<Color>("PrimaryHue");
        editCardsButton.VerticalOptions = LayoutOptions.Start;
        editCardsButton.SetValue(ButtonBaseEltenor.TextDecorationsProperty, TextDecorations.Underline);
        editCardsButton.Visual = VisualMarker.Default;

        // Text comes only from these two triggers: Cancel while IsDelete is true, EditCards while
        // it is false. No other Text is set here, so any other IsDelete value leaves the button
        // without text from this code.
        var deletingTrigger = new DataTrigger(typeof(ButtonEltenor))
        {
            Binding = new Binding("BindingContext.IsDelete", source: cardPayment),
            Value = "True"
        };
        deletingTrigger.Setters.Add(new Setter { Property = ButtonBaseEltenor.TextProperty, Value = AppStrings.Cancel });
        editCardsButton.Triggers.Add(deletingTrigger);

        var notDeletingTrigger = new DataTrigger(typeof(ButtonEltenor))
        {
            Binding = new Binding("BindingContext.IsDelete", source: cardPayment),
            Value = "False"
        };
        notDeletingTrigger.Setters.Add(new Setter { Property = ButtonBaseEltenor.TextProperty, Value = AppStrings.EditCards });
        editCardsButton.Triggers.Add(notDeletingTrigger);

        // Hidden at zero cards, together with whichCardLabel in the same row.
        editCardsButton.Triggers.Add(CreateVisibilityTrigger(typeof(ButtonEltenor), "0", false));

        return editCardsButton;
    }

    private VerticalStackLayout CreateCardsList()
    {
        var cardsList = new VerticalStackLayout();
        // Row 1 spanning both columns places the list below the question and the edit button.
        Grid.SetRow(cardsList, 1);
        Grid.SetColumnSpan(cardsList, 2);
        // Items come from CustomerCards on the inherited BindingContext, and each one is built by
        // CreateSelectionCardTemplate.
        cardsList.SetBinding(BindableLayout.ItemsSourceProperty, "CustomerCards");
        BindableLayout.SetItemTemplate(cardsList, CreateSelectionCardTemplate());

        // BindableLayout shows this layout in place of items whenever the bound collection has no
        // items.
        var emptyLayout = new VerticalStackLayout
        {
            Margin = new Thickness(16),
            HorizontalOptions = LayoutOptions.Center,
            Spacing = 8
        };

        var noSavedCardsLabel = new LabelEltenor
        {
            HorizontalOptions = LayoutOptions.Center,
            Style = FindResource<Style>("StandarHueLabelStyle"),
            Text = AppStrings.NoSavedCardsLabel
        };
        emptyLayout.Children.Add(noSavedCardsLabel);

        // This icon uses a fixed 40 by 40 size and a direct font and color instead of a style.
        var emptyIconLabel = new LabelEltenor
        {
            FontFamily = "EltenorIconsFont",
            FontSize = 40,
            HeightRequest = 40,
            HorizontalOptions = LayoutOptions.Center,
            Text = "\uE93D",
            TextColor = FindResource<Color>("PrimaryHue"),
            WidthRequest = 40
        };
        emptyLayout.Children.Add(emptyIconLabel);

        var maxThreeCardsLabel = new LabelEltenor
        {
            FontFamily = "RobotoBold",
            HorizontalOptions = LayoutOptions.Center,
            Style = FindResource<Style>("SmallHueLabelStyle"),
            Text = AppStrings.MaxThreeCardsLabel
        };
        emptyLayout.Children.Add(maxThreeCardsLabel);

        BindableLayout.SetEmptyView(cardsList, emptyLayout);
        return cardsList;
    }

    private Grid CreateAddCardSection()
    {
        var addCardGrid = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto))
        };
        Grid.SetRow(addCardGrid, 3);
        Grid.SetColumnSpan(addCardGrid, 2);
        // Hidden while CustomerCards.Count equals 3, which is the point at which
        // CreateMaxCardsReminder's trigger shows the reminder in this same row.
        addCardGrid.Triggers.Add(CreateVisibilityTrigger(typeof(Grid), "3", false));

        var addCardTouchable = new TouchableOpacityEltenor
        {
            Style = FindResource<Style>("StandarTouchableOpacityStyle")
        };
        // Unlike the edit button, this binds by path on the inherited BindingContext and not
        // through cardPayment.
        addCardTouchable.SetBinding(TouchableEltenor.CommandProperty, "AddNewCardPaymentMethodCommand");
        addCardTouchable.Shadow = new Shadow
        {
            Brush = Brush.Black,
            Opacity = 0.04f,
            Offset = new Point(2, -3)
        };

        // InputTransparent lets taps on the label and icon reach addCardTouchable.
        var addCardContent = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)),
            ColumnSpacing = 8,
            InputTransparent = true,
            VerticalOptions = LayoutOptions.Center
        };

        var addCardLabel = new LabelEltenor
        {
            Style = FindResource<Style>("LargeHueLabelStyle"),
            Text = AppStrings.AddNewDebitOrCreditCardLabel
        };
        Grid.SetRow(addCardLabel, 0);
        Grid.SetColumn(addCardLabel, 0);
        addCardContent.Children.Add(addCardLabel);

        // No row is set, so the icon shares row 0 with addCardLabel, in the auto column to its
        // right.
        var addCardIconLabel = new LabelEltenor
        {
            FontFamily = "EltenorIconsFont",
            FontSize = 25,
            HorizontalOptions = LayoutOptions.Center,
            Text = "\uE900",
            TextColor = FindResource<Color>("PrimaryHue"),
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetColumn(addCardIconLabel, 1);
        addCardContent.Children.Add(addCardIconLabel);

        addCardTouchable.Content = addCardContent;
        addCardGrid.Children.Add(addCardTouchable);

        // Placed in row 1 under the touchable. TranslationY -16 pulls it up by 16 so it tucks
        // under the touchable's bottom edge, and ZIndex -1 draws it behind. The top padding of 32
        // (16 of overlap plus 16) keeps its text clear of the overlapped strip.
        var recommendationBorder = new Border
        {
            Padding = new Thickness(16, 32, 16, 16),
            Style = FindResource<Style>("CardInfoLightBorderStyle"),
            TranslationY = -16,
            ZIndex = -1
        };
        Grid.SetRow(recommendationBorder, 1);

        var recommendationGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)),
            ColumnSpacing = 8
        };

        var recommendationIconLabel = new LabelEltenor
        {
            FontFamily = "EltenorIconsFont",
            FontSize = 20,
            Text = "\uE953",
            TextColor = FindResource<Color>("SecondaryBlueShade")
        };
        // No column is set, so the icon takes the auto column 0 and the text goes in column 1.
        recommendationGrid.Children.Add(recommendationIconLabel);

        var recommendationLabel = new LabelEltenor
        {
            FontSize = 12,
            Style = FindResource<Style>("SmallHueLabelStyle")
        };
        Grid.SetColumn(recommendationLabel, 1);

        // A bold prefix, a one-space span, then the localized text from AppStrings. Both text
        // spans are tinted SecondaryBlueShade; the space span carries no color.
        var recommendationText = new FormattedString();
        recommendationText.Spans.Add(new Span
        {
            FontFamily = "RobotoBold",
            FontSize = 12,
            Text = "Te recomendamos:",
            TextColor = FindResource<Color>("SecondaryBlueShade")
        });
        recommendationText.Spans.Add(new Span { Text = " " });
        recommendationText.Spans.Add(new Span
        {
            FontFamily = "Roboto",
            Text = AppStrings.WeRecommendLabel,
            TextColor = FindResource<Color>("SecondaryBlueShade")
        });
        recommendationLabel.FormattedText = recommendationText;
        recommendationGrid.Children.Add(recommendationLabel);

        recommendationBorder.Content = recommendationGrid;
        addCardGrid.Children.Add(recommendationBorder);

        return addCardGrid;
    }

    private Border CreateMaxCardsReminder()
    {
        // Starts hidden, and only the trigger for Count equal to 3 makes it visible.
        var reminderBorder = new Border
        {
            IsVisible = false,
            Style = FindResource<Style>("CardInfoLightBorderStyle")
        };
        Grid.SetRow(reminderBorder, 3);
        Grid.SetColumnSpan(reminderBorder, 2);
        reminderBorder.Triggers.Add(CreateVisibilityTrigger(typeof(Border), "3", true));

        var reminderGrid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)),
            ColumnSpacing = 8
        };

        var reminderIconLabel = new LabelEltenor
        {
            Style = FindResource<Style>("IconInfoLabelStyle"),
            VerticalOptions = LayoutOptions.Start
        };
        reminderGrid.Children.Add(reminderIconLabel);

        var reminderLabel = new LabelEltenor
        {
            FontSize = 12,
            Style = FindResource<Style>("SmallInfoDarkLabelStyle")
        };
        Grid.SetColumn(reminderLabel, 1);

        // Same pattern as the recommendation: a bold prefix span, a space, then the localized
        // text.
        var reminderText = new FormattedString();
        reminderText.Spans.Add(new Span { FontFamily = "RobotoBold", Text = "Recuerda:" });
        reminderText.Spans.Add(new Span { Text = " " });
        reminderText.Spans.Add(new Span { FontFamily = "Roboto", Text = AppStrings.RememberLabel });
        reminderLabel.FormattedText = reminderText;
        reminderGrid.Children.Add(reminderLabel);

        reminderBorder.Content = reminderGrid;
        return reminderBorder;
    }

    /// <summary>
    /// The trigger binds CustomerCards.Count on the target's inherited BindingContext. While the
    /// count matches cardsCount, it sets IsVisible to isVisible; when the count moves away, the
    /// setter is undone and the earlier visibility returns. The count is given as text, for example
    /// "3". So CreateVisibilityTrigger(typeof(Border), "3", true) shows a border only while exactly
    /// three cards are present.
    /// </summary>
    private static DataTrigger CreateVisibilityTrigger(Type targetType, string cardsCount, bool isVisible)
    {
        var trigger = new DataTrigger(targetType)
        {
            Binding = new Binding("CustomerCards.Count"),
            Value = cardsCount
        };
        trigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = isVisible });
        return trigger;
    }

    /// <summary>
    /// Searches this view's Resources first, including the style dictionaries merged in
    /// InitializeComponent, then Application.Current.Resources. When neither holds the key it
    /// returns default, which is null for Style and Color. A found value of another type makes the
    /// cast throw.
    /// </summary>
    private T? FindResource<T>(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return (T)value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return (T)value;
        return default;
    }
}
