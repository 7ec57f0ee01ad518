/*
 * Builds a success page in code: a scrolling column of bound cards and a reminder box filled from
 * remote config, above a footer with two buttons bound to view-model commands. The constructor
 * builds the tree, sets the view model as binding context, then starts the remote-config load
 * without awaiting it. OnAppearing hands the page content to the view model, and scrolling toggles
 * the footer buttons.
 */
using CommunityToolkit.Maui.Behaviors;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Modals;
using GartaTra.QuasaNex.ViewModels.Simulator;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.UI.Buttons;
using GartaTra.UI.Extensions;
using GartaTra.UI.Labels;
using GartaTra.UI.NavigationToolbars;
using GartaTra.UI.Pages;
using GartaTra.UI.Resources.Styles;
using GartaTra.UI.Touchables;
using Microsoft.Maui.Controls.Shapes;
using System.Diagnostics.CodeAnalysis;

namespace GartaTra.QuasaNex.Views.Simulator;

public partial class SuccessSimulationPage : PageRootEltenor
{
    ScrollView mainView;
    LabelEltenor contentRemindLbl, contentBodyLbl, contentBody2Lbl;
    ButtonEltenor primaryButton, secondaryButton;

    public SuccessSimulationPage(ISuccessSimulationPageViewModel successSimulationPageViewModel)
    {
        InitializeComponent();
        BindingContext = successSimulationPageViewModel;
        // This call is not awaited, so the page can show before the reminder labels get their
        // texts; the labels already exist because InitializeComponent ran first.
        _ = SettingFirebaseRemoteConfig();
    }

    /// <summary>
    /// The content goes to the view model only when the binding context is the concrete
    /// SuccessSimulationPageViewModel; other implementations of the interface get no call.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        (BindingContext as SuccessSimulationPageViewModel)?.SetAlertContent(Content);
    }

    /// <summary>
    /// Hides the two buttons once the page scrolls past 50 units, as the other simulator pages do.
    /// </summary>
    void ScrollViewScrolled(object sender, ScrolledEventArgs e)
    {
        // Scroll events that arrive before the content has been measured are ignored.
        if (mainView.ContentSize.Height == 0 || mainView.ContentSize.Width == 0)
            return;

        var visible = e.ScrollY <= 50;
        primaryButton.IsVisible = secondaryButton.IsVisible = visible;
        // A height of 0 collapses the footer so the ScrollView's star row takes the freed space.
        primaryButton.HeightRequest = secondaryButton.HeightRequest = visible ? 48 : 0;
    }

    /// <summary>
    /// The reminder takes the branch schedules' texts, as in the branch finder.
    /// </summary>
    protected override async Task SettingFirebaseRemoteConfig()
    {
        var modal = (await GetSettingsRemoteConfig<SimulatorViewsRemoteConfig>())?.EltenorSchedulesModal;
        // All three texts are required; if any one is missing, none of the labels is set.
        if (modal?.Title is not null && modal.ContentOne is not null && modal.ContentTwo is not null)
        {
            contentRemindLbl.SetRemoteConfig(modal.Title);
            contentBodyLbl.SetRemoteConfig(modal.ContentOne);
            contentBody2Lbl.SetRemoteConfig(modal.ContentTwo);
        }
    }

    [MemberNotNull(nameof(mainView), nameof(contentRemindLbl), nameof(contentBodyLbl), nameof(contentBody2Lbl), nameof(primaryButton), nameof(secondaryButton))]
    void InitializeComponent()
    {
        Resources = new ResourceDictionary { MergedDictionaries = { new ButtonStyles(), new LabelStyles() } };
        BackgroundColor = (Color)GetStaticResource("PrimaryHue");

        BackAndTitleNavigationToolbar navigationToolbar = new();
        navigationToolbar.SetValue(NavigationToolbarBaseEltenor.TitleProperty, AppResources.SimulatorTitle);
        navigationToolbar.SetBinding(NavigationToolbarBaseEltenor.BackCommandProperty, "GoBackCommand");
        SetValue(PageBaseEltenor.NavigationToolbarProperty, navigationToolbar);

        Label checkIconLabel = new()
        {
            Text = "\ue920",
            TextColor = (Color)GetStaticResource("SuccessMedium"),
            FontFamily = "EltenorIconsFont",
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
            FontSize = 30,
        };
        checkIconLabel.SetValue(Grid.RowProperty, 0);

        LabelEltenor headerTitleLbl = new()
        { Style = (Style)GetStaticResource("LargeHueLabelStyle"), FontFamily = "RobotoBold", };
        headerTitleLbl.SetBinding(Label.TextProperty, "HeaderTitle");
        headerTitleLbl.SetValue(Grid.RowProperty, 1);
        headerTitleLbl.SetValue(Label.HorizontalOptionsProperty, LayoutOptions.Center);

        LabelEltenor subTitleLbl = new()
        { Style = (Style)GetStaticResource("StandarHueLabelStyle") };
        subTitleLbl.SetBinding(Label.TextProperty, "SubTitle");
        subTitleLbl.SetValue(Grid.RowProperty, 2);
        subTitleLbl.SetBinding(IsVisibleProperty, "SendToPdf");
        subTitleLbl.SetValue(Label.HorizontalOptionsProperty, LayoutOptions.Center);

        Border loanInformationBorder = new()
        {
            Padding = 16,
            BackgroundColor = (Color)GetStaticResource("White"),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8, 8, 8, 8) },
            StrokeThickness = 0,
            Content = new StackLayout{
                Spacing = 8,
                Children = {
                    new LabelEltenor { Text = AppResources.GetLoanTilte, Style = (Style)GetStaticResource("LargeHueLabelStyle"), FontFamily = "RobotoBold", },
                    new LabelEltenor { Text = "PASO 1", TextColor = (Color)GetStaticResource("Primary500"), Style = (Style)GetStaticResource("SmallHueLabelStyle"), },
                    new LabelEltenor { Text = AppResources.GoToEltenorStore, Style = (Style)GetStaticResource("LargeHueLabelStyle"), FontFamily = "RobotoBold", },
                    new LabelEltenor { Text = AppResources.ShowCodeAtStore, Style = (Style)GetStaticResource("LargeHueLabelStyle"), },
                    new BoxView{Color = (Color)GetStaticResource("Gray300"), HeightRequest = 1},
                    new LabelEltenor { Text = "PASO 2", TextColor = (Color)GetStaticResource("Primary500"), Style = (Style)GetStaticResource("SmallHueLabelStyle"), },
                    new LabelEltenor { Text = AppResources.ItemAppraisal, Style = (Style)GetStaticResource("LargeHueLabelStyle"), FontFamily = "RobotoBold", },
                    new LabelEltenor { Text = AppResources.ItemAppraisalDescription, Style = (Style)GetStaticResource("LargeHueLabelStyle"), }
                }
            }
        };
        loanInformationBorder.SetValue(Grid.RowProperty, 3);

        LabelEltenor invoiceLbl = new() { Style = (Style)GetStaticResource("StandarHueLabelStyle"), };
        invoiceLbl.SetBinding(Label.TextProperty, "Model.Invoice");

        LabelEltenor emailLbl = new() { Style = (Style)GetStaticResource("StandarHueLabelStyle"), };
        emailLbl.SetBinding(Label.TextProperty, "Email");

        LabelEltenor storeTitleLbl = new() { Text = AppResources.YourEltenorStore, Style = (Style)GetStaticResource("StandarHueLabelStyle"), FontFamily = "RobotoBold", };
        storeTitleLbl.SetBinding(IsVisibleProperty, "PawnVisible");

        LabelEltenor pawnPlaceLbl = new() { Style = (Style)GetStaticResource("StandarHueLabelStyle"), };
        pawnPlaceLbl.SetBinding(IsVisibleProperty, "PawnVisible");
        pawnPlaceLbl.SetBinding(Label.TextProperty, "Model.PawnPlace");

        Border loanContentBorder = new()
        {
            Padding = 16,
            BackgroundColor = (Color)GetStaticResource("White"),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8, 8, 8, 8) },
            StrokeThickness = 0,
            Content = new StackLayout
            {
                Spacing = 8,
                Children =
                {
                    new LabelEltenor { Text = AppResources.YourDataTitle, Style = (Style)GetStaticResource("LargeHueLabelStyle"), FontFamily = "RobotoBold", },
                    new LabelEltenor { Text = AppResources.SimulationFolioTitle, Style = (Style)GetStaticResource("StandarHueLabelStyle"), FontFamily = "RobotoBold", },
                    invoiceLbl,
                    new LabelEltenor { Text = AppResources.EmailTitle, Style = (Style)GetStaticResource("StandarHueLabelStyle"), FontFamily = "RobotoBold", },
                    emailLbl,
                    storeTitleLbl,
                    pawnPlaceLbl,
                }
            }
        };
        loanContentBorder.SetValue(Grid.RowProperty, 4);

        FlexLayout flex = new ()
        {
            Direction = Microsoft.Maui.Layouts.FlexDirection.Column,
        };
        flex.SetBinding(BindableLayout.ItemsSourceProperty, "PawnInformationItems");
        BindableLayout.SetItemTemplate(flex, new DataTemplate(() =>
        {
            Image iconImage = new()
            {
                HeightRequest = 20,
                WidthRequest = 20,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            iconImage.SetBinding(Image.SourceProperty, "Model.IconSource");
            iconImage.Behaviors.Add(new IconTintColorBehavior { TintColor = (Color)GetStaticResource("PrimaryHue") });

            Border iconBorder = new()
            {
                HeightRequest = 40,
                WidthRequest = 40,
                Padding = 8,
                BackgroundColor = (Color)GetStaticResource("Primary50"),
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8, 8, 8, 8), },
                Content = iconImage,
            };
            iconBorder.SetValue(Grid.ColumnProperty, 0);

            LabelEltenor descriptionLbl = new()
            {
                Style = (Style)GetStaticResource("StandarHueLabelStyle"),
            };
            descriptionLbl.SetBinding(Label.TextProperty, "PropertyItem");

            LabelEltenor titleLbl = new() { Style = (Style)GetStaticResource("LargeHueLabelStyle"), FontFamily = "RobotoBold", };
            titleLbl.SetBinding(Label.TextProperty, "PropertyDescription");

            StackLayout textStack = new()
            {
                Spacing = 8,
                VerticalOptions = LayoutOptions.Center,
                Margin = 0,
                Children =
                {
                    titleLbl,
                    descriptionLbl,
                }
            };
            textStack.SetValue(Grid.RowProperty, 0);
            textStack.SetValue(Grid.ColumnProperty, 1);

            Grid grid = new()
            {
                ColumnDefinitions = [ new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), ],
                ColumnSpacing = 16,
                Children = { iconBorder, textStack },
            };
            return grid;
        }));

        Border flexBorder = new()
        {
            Padding = 16,
            BackgroundColor = (Color)GetStaticResource("White"),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8, 8, 8, 8) },
            StrokeThickness = 0,
            Content = new StackLayout
            {
                Spacing = 0,
                Children = { flex },
            }
        };
        flexBorder.SetValue(Grid.RowProperty, 5);

        Label notificationIconLabel = new()
        {
            Text = "\ue959",
            FontFamily = "EltenorIconsFont",
            BackgroundColor = (Color)GetStaticResource("InfoLight"),
            TextColor = (Color)GetStaticResource("InfoMedium"),
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            FontSize = 24,
            Padding = new Thickness(16, 0, 0, 0)
        };
        notificationIconLabel.SetValue(Grid.RowProperty, 0);
        notificationIconLabel.SetValue(Grid.ColumnProperty, 0);

        contentRemindLbl = new LabelEltenor
        {
            BackgroundColor = (Color)GetStaticResource("InfoLight"),
            Padding = new Thickness(16, 8)
        };
        contentRemindLbl.SetValue(Grid.RowProperty, 0);
        contentRemindLbl.SetValue(Grid.ColumnProperty, 1);

        LabelEltenor firstBulletLbl = new()
        {
            Style = (Style)GetStaticResource("StandarHueLabelStyle"),
            HorizontalOptions = LayoutOptions.Center,
            Text = "•",
            Padding = new Thickness(16, 0, 0, 0)
        };
        firstBulletLbl.SetValue(Grid.RowProperty, 1);
        firstBulletLbl.SetValue(Grid.ColumnProperty, 0);

        contentBodyLbl = new LabelEltenor { Padding = new Thickness(16, 0) };
        contentBodyLbl.SetValue(Grid.RowProperty, 1);
        contentBodyLbl.SetValue(Grid.ColumnProperty, 1);

        LabelEltenor secondBulletLbl = new()
        {
            Style = (Style)GetStaticResource("StandarHueLabelStyle"),
            HorizontalOptions = LayoutOptions.Center,
            Text = "•",
            Padding = new Thickness(16, 0, 0, 0)
        };
        secondBulletLbl.SetValue(Grid.RowProperty, 2);
        secondBulletLbl.SetValue(Grid.ColumnProperty, 0);

        contentBody2Lbl = new LabelEltenor { Padding = new Thickness(16, 0, 16, 16) };
        contentBody2Lbl.SetValue(Grid.RowProperty, 2);
        contentBody2Lbl.SetValue(Grid.ColumnProperty, 1);

        Frame frame = new()
        {
            CornerRadius = 8,
            Padding = 0,
            HasShadow = false,
            Content = new Grid
            {
                RowDefinitions = [ new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), ],
                ColumnDefinitions = [new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), ],
                RowSpacing = 16,
                Children = { notificationIconLabel, contentRemindLbl, firstBulletLbl, contentBodyLbl, secondBulletLbl, contentBody2Lbl }
            }
        };

        Border border = new()
        {
            InputTransparent = true,
            BackgroundColor = (Color)GetStaticResource("White"),
            Stroke = new SolidColorBrush { Color = (Color)GetStaticResource("InfoMedium") },
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(8, 8, 8, 8) },
            StrokeThickness = 1,
            Padding = 1,
            Content = frame
        };
        border.SetValue(Grid.RowProperty, 6);

        Grid contentGrid = new ()
        {
            Padding = 0,
            RowSpacing = 8,
            RowDefinitions = [ new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto), ],
            Children = { checkIconLabel, headerTitleLbl, subTitleLbl, loanInformationBorder, loanContentBorder, flexBorder, border },
        };

        mainView = new ScrollView
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Never,
            Content = contentGrid,
        };
        mainView.SetValue(Grid.RowProperty, 0);
        mainView.Scrolled += ScrollViewScrolled;

        primaryButton = new ButtonEltenor
        {
            Style = (Style)GetStaticResource("PrimaryButtonStyleWithState"),
            HeightRequest = 48,
        };
        primaryButton.SetBinding(ButtonBaseEltenor.TextProperty, "AcceptText");
        primaryButton.SetBinding(TouchableEltenor.CommandProperty, "PrimaryCommand");

        secondaryButton = new ButtonEltenor
        {
            HeightRequest = 48,
            Style = (Style)GetStaticResource("TransparentButtonStyle"),
            BackgroundColor = (Color)GetStaticResource("White"),
            Stroke = (Color)GetStaticResource("PrimaryHue"),
            StrokeThickness = 1,
        };
        secondaryButton.SetBinding(IsVisibleProperty, "HideButton");
        secondaryButton.SetValue(ButtonBaseEltenor.TextProperty, AppResources.SimulateAnotherItemTitle);
        secondaryButton.SetBinding(TouchableEltenor.CommandProperty, "SecondaryCommand");

        StackLayout footerLayout = new ()
        {
            Children = { primaryButton, secondaryButton },
            Padding = new Thickness(0, 8, 0, 0),
            Spacing = 16,
            VerticalOptions = LayoutOptions.End,
            BackgroundColor = (Color)GetStaticResource("Gray100"),
        };

        footerLayout.SetValue(Grid.RowProperty, 1);

        Grid mainGrid = new()
        {
            Padding = 16,
            BackgroundColor = (Color)GetStaticResource("Gray100"),
            Children = { mainView, footerLayout },
            RowDefinitions = [ new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto), ],
        };

        SetValue(PageBaseEltenor.BodyProperty, mainGrid);
    }

    /// <summary>
    /// Looks in the page's merged styles first, then in the application resources. The
    /// ResourceDictionary indexer throws if neither has the key.
    /// </summary>
    object GetStaticResource(string key) =>
        Resources.TryGetValue(key, out var value) ? value : Application.Current!.Resources[key];
}
