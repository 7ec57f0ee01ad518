/*
 * Shows remotely styled information cards in the `_carousel` control and advances one card per
 * tap. The bound `Items` and `RemoteConfig` can arrive in either order. Setting `RemoteConfig`
 * installs the item template and raises a flag on the main thread. A one-second dispatcher timer
 * polls until that flag is set and `Items` is a non-empty collection, then assigns `ItemsSource`
 * once and stops. Each card's tap runs `_nextItemCommand`, which disables the view, moves or wraps
 * the position, holds for 0.4 s and re-enables, reporting any exception to the crash reporter.
 */
using CommunityToolkit.Maui.Extensions;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Pages;
using GartaTra.UI.Extensions;
using GartaTra.UI.Labels;
using Microsoft.Maui.Controls.Shapes;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace GartaTra.UI.Views.Dashboard;

public partial class CarouselInformationContentView : ContentView
{
    /// <summary>
    /// `Items` is read by the timer and by `GetSourceCount`, and only an `ICollection` counts
    /// there: any other enumerable never starts the carousel and yields a count of 0.
    /// </summary>
    public static readonly BindableProperty ItemsProperty = BindableProperty.Create(nameof(Items), typeof(IEnumerable), typeof(CarouselInformationContentView), null, BindingMode.OneWay);
    public static readonly BindableProperty RemoteConfigProperty = BindableProperty.Create(nameof(RemoteConfig), typeof(InformationCarouselView), typeof(CarouselInformationContentView));

    public IEnumerable? Items
    {
        get => (IEnumerable)GetValue(ItemsProperty);
        set => SetValue(ItemsProperty, value);
    }

    /// <summary>
    /// Property paths for the two labels, read each time a card is built, falling back to "Title"
    /// and "Excerpt" when null.
    /// </summary>
    public string? TitleNameBinding { get; set; }
    public string? ContentNameBinding { get; set; }

    public InformationCarouselView? RemoteConfig
    {
        get => (InformationCarouselView?)GetValue(RemoteConfigProperty);
        set => SetValue(RemoteConfigProperty, value);
    }

    /// <summary>
    /// Built by `InitCommands` and read by `GetTemplate` when a card is created. Its can-execute
    /// check returns the view's `IsEnabled`, which `NextItemCommandExecute` switches off during a
    /// move.
    /// </summary>
    private ICommand? _nextItemCommand;
    /// <summary>
    /// Only set on the main thread after `ItemTemplate` is assigned; the timer waits for it so
    /// items never render without the template.
    /// </summary>
    private bool _remoteConfigSetupCompleted;

    public CarouselInformationContentView()
    {
        InitializeComponent();
        Init();
        InitCommands();
    }

    protected void Init()
    {
        // Polls once a second, so the carousel can appear up to about a second after both inputs
        // are ready.
        var timerInitialization = Application.Current.Dispatcher.CreateTimer();
        timerInitialization.Interval = TimeSpan.FromSeconds(1);
        timerInitialization.Tick += (s, e) =>
        {
            MainThread.BeginInvokeOnMainThread(() => {
                // Waits until an item template exists and there is at least one item. Until then
                // ItemsSource stays null, so the EmptyView skeleton shows.
                if (_remoteConfigSetupCompleted && Items is ICollection { Count: > 0 })
                {
                    // After this first assignment the timer stops, so the carousel keeps the
                    // `Items` instance it saw here.
                    MainThread.BeginInvokeOnMainThread(() => _carousel.ItemsSource = Items);
                    timerInitialization.Stop();
                }
            });
        };
        timerInitialization.Start();
    }

    protected void InitCommands()
    {
        _nextItemCommand = new Command(async () => await NextItemCommandExecute(), () => this.IsEnabled);
    }

    protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName.Equals(RemoteConfigProperty.PropertyName))
        {
            if (RemoteConfig is not null)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // The factory calls `GetTemplate` for every card it creates, reading
                    // `RemoteConfig`, the binding paths and the command at that moment.
                    _carousel.ItemTemplate = new DataTemplate(() => GetTemplate(RemoteConfig));
                    _remoteConfigSetupCompleted = true;
                });
            }
        }
    }

    private Task NextItemCommandExecute()
    {
        // Runs on the thread pool; every change to the view is marshalled back to the main thread.
        return Task.Run(async () =>
        {
            try
            {
                await MainThread.InvokeOnMainThreadAsync(() => this.IsEnabled = false);

                // Compares with the last index: with 3 items, positions 0 and 1 step forward, and
                // position 2 wraps to 0.
                if (_carousel.Position < GetSourceCount())
                {
                    await MainThread.InvokeOnMainThreadAsync(() => _carousel.Position++);
                }
                else if (_carousel.Position == GetSourceCount())
                {
                    await MainThread.InvokeOnMainThreadAsync(() => _carousel.Position = 0);
                }

                // Keeps the view disabled for 0.4 s after a move, so quick repeated taps cannot
                // skip cards.
                await Task.Delay(TimeSpan.FromSeconds(0.4));
            }
            catch (Exception ex)
            {
                var crashReporter = DependencyService.Get<IFirebaseCrashReporting>();
                // Without a registered reporter the exception is dropped; the finally block still
                // re-enables the view.
                if (crashReporter == null) return;
                crashReporter.Report(ex);
            }
            finally
            {
                await MainThread.InvokeOnMainThreadAsync(() => this.IsEnabled = true);
            }
        });
    }

    /// <summary>
    /// Returns the last index, not the count: 3 items give 2. An empty collection gives -1 and a
    /// non-collection gives 0.
    /// </summary>
    private int GetSourceCount()
    {
        if (Items is ICollection collection)
            return collection.Count - 1;
        return 0;
    }

    private Grid GetTemplate(InformationCarouselView remoteConfig)
    {
        var titleLabel = new LabelEltenor
        {
            MaxLines = 1,
            VerticalOptions = LayoutOptions.Start
        };
        // Remote styling is applied first; the text then comes from the item via the binding path.
        titleLabel.SetRemoteConfig(remoteConfig.Title);

        titleLabel.SetBinding(Label.TextProperty, TitleNameBinding ?? "Title");

        var contentLabel = new LabelEltenor
        {
            VerticalOptions = LayoutOptions.Start,
            LineHeight = 1.21
        };
        contentLabel.SetRemoteConfig(remoteConfig.Content);

        contentLabel.SetBinding(Label.TextProperty, ContentNameBinding ?? "Excerpt");

        // `InputTransparent` keeps the labels from taking touches, leaving taps to the `Border`'s
        // recognizer.
        var contentGrid = new Grid
        {
            Padding = 16,
            RowSpacing = 4,
            InputTransparent = true,
            RowDefinitions = { new RowDefinition { Height = 24 }, new RowDefinition() }
        };

        contentGrid.Add(titleLabel, 0, 0);
        contentGrid.Add(contentLabel, 0, 1);

        var cardView = new Border
        {
            BackgroundColor = Color.FromArgb("#FFFFFF"),
            StrokeThickness = 0,
            Padding = 0,
            HeightRequest = 120,
            StrokeShape = new RoundRectangle() { CornerRadius = 8 },
            Shadow = new Shadow
            {
                Offset = new Point(0, 6),
                Opacity = (float)0.08,
                Radius = 16,
                Brush = Color.FromArgb("#000000")
            },
            VerticalOptions = LayoutOptions.Start,
            Content = contentGrid,
            GestureRecognizers =
            {
                new TapGestureRecognizer
                {
                    // A single tap advances the carousel through the shared command.
                    NumberOfTapsRequired = 1,
                    Command = _nextItemCommand
                }
            }
        };

        var borderContainer = new Grid()
        {
            Padding = new Thickness(16, 0, 16, 15),
            Children = { cardView }
        };

        return borderContainer;
    }
}
