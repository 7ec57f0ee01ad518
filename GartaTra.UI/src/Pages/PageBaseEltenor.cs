using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.UI.NavigationToolbars;
using SimpleToolkit.SimpleShell;

namespace GartaTra.UI.Pages;

/// <summary>
/// Page made of a navigation toolbar above a body; XAML content goes to Body. It hands navigation
/// to a view model that implements INavigationAware, runs the toolbar's back command on the back
/// button, and reads remote-config settings for its subclasses.
/// </summary>
[ContentProperty(nameof(Body))]
public class PageBaseEltenor : ContentPage, IPage, IQueryAttributable
{
    public static readonly BindableProperty NavigationToolbarProperty =
        BindableProperty.Create(nameof(NavigationToolbar), typeof(View), typeof(PageBaseEltenor),
            propertyChanged: (b, o, n) => ((PageBaseEltenor)b).Place((View)o, (View)n, 0));

    public View NavigationToolbar
    {
        get => (View)GetValue(NavigationToolbarProperty);
        set => SetValue(NavigationToolbarProperty, value);
    }

    public static readonly BindableProperty BodyProperty =
        BindableProperty.Create(nameof(Body), typeof(View), typeof(PageBaseEltenor),
            propertyChanged: (b, o, n) => ((PageBaseEltenor)b).Place((View)o, (View)n, 1));

    public View Body
    {
        get => (View)GetValue(BodyProperty);
        set => SetValue(BodyProperty, value);
    }

    /// <summary>
    /// False makes the page swallow the back button, for screens the user must not leave midway.
    /// </summary>
    public static readonly BindableProperty EnableBackPressButtonProperty =
        BindableProperty.Create(nameof(EnableBackPressButton), typeof(bool), typeof(PageBaseEltenor), true);

    public bool EnableBackPressButton
    {
        get => (bool)GetValue(EnableBackPressButtonProperty);
        set => SetValue(EnableBackPressButtonProperty, value);
    }

    protected IAlertService AlertService { get; }

    protected INavigationService NavigationService { get; }

    private readonly Grid _layout = new() { RowSpacing = 0, RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) } };
    private bool _firstParametersApplied;
    private bool _safeAreaSubscribed;

    public PageBaseEltenor() : this(null, null)
    {
    }

    public PageBaseEltenor(IAlertService alertService, INavigationService navigationService)
    {
        AlertService = alertService;
        NavigationService = navigationService;
        Content = _layout;
    }

    private void Place(View oldView, View newView, int row)
    {
        if (oldView is not null)
            _layout.Remove(oldView);
        if (newView is not null)
            _layout.Add(newView, 0, row);
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (!_safeAreaSubscribed && Window is not null)
        {
            _safeAreaSubscribed = true;
            Window.SubscribeToSafeAreaChanges(OnSafeAreaChanged);
        }

        // The page shown hosts the alerts of the shared alert service.
        if (AlertService is not null)
            AlertService.Content = _layout;

        (BindingContext as INavigationAware)?.OnNavigatedTo();
    }

    /// <summary>
    /// Shell passes the navigation's query here; each IParameters value in it goes to the view
    /// model, the first time as first parameters.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (BindingContext is not INavigationAware viewModel)
            return;

        foreach (var parameters in query.Values.OfType<IParameters>())
        {
            if (_firstParametersApplied)
                viewModel.OnApplyParameters(parameters);
            else
                viewModel.OnApplyFirstParameters(parameters);
            _firstParametersApplied = true;
        }
    }

    /// <summary>
    /// Runs the back command of the page's toolbar, in Body or NavigationToolbar, when it has one.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        if (!EnableBackPressButton)
            return true;

        var toolbar = this.GetVisualTreeDescendants().OfType<INavigationToolbar>().FirstOrDefault(t => t.BackCommand is not null);
        if (toolbar is not null && toolbar.BackCommand.CanExecute(toolbar.BackCommandParameter))
        {
            toolbar.BackCommand.Execute(toolbar.BackCommandParameter);
            return true;
        }

        return base.OnBackButtonPressed();
    }

    /// <summary>
    /// Called with the window's insets once the page has appeared, and whenever they change.
    /// </summary>
    protected virtual void OnSafeAreaChanged(Thickness safeArea)
    {
    }

    protected virtual Task SettingFirebaseRemoteConfig()
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// The remote config key is the type's simple name, as for popups; without a remote config
    /// service the answer is default(T).
    /// </summary>
    protected static Task<T> GetSettingsRemoteConfig<T>()
    {
        var fireBaseRemoteConfig = DependencyService.Get<IFirebaseRemoteConfig>();
        return fireBaseRemoteConfig?.FetchActivateAndGetAsync<T>(typeof(T).Name) ?? Task.FromResult(default(T));
    }
}
