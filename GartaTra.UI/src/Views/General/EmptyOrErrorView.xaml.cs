using GartaTra.UI.Resources.Strings;
using System.Windows.Input;

namespace GartaTra.UI.Views.General;

/// <summary>
/// EmptyOrErrorView.xaml.cs
/// </summary>
public partial class EmptyOrErrorView : Grid
{
    /// <summary>
    /// Bindable property IsRefreshing.
    /// </summary>
    public static readonly BindableProperty IsRefreshingProperty =
        BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(EmptyOrErrorView), false, BindingMode.OneWay);

    /// <summary>
    /// Bindable property HasError.
    /// </summary>
    public static readonly BindableProperty HasErrorProperty =
        BindableProperty.Create(nameof(HasError), typeof(bool), typeof(EmptyOrErrorView), false, BindingMode.OneWay);

    /// <summary>
    /// Bindable property MessageError.
    /// </summary>
    public static readonly BindableProperty MessageErrorProperty =
        BindableProperty.Create(nameof(MessageError), typeof(string), typeof(EmptyOrErrorView), string.Empty, BindingMode.OneWay);

    /// <summary>
    /// Bindable property ReloadCommand.
    /// </summary>
    public static readonly BindableProperty ReloadCommandProperty =
        BindableProperty.Create(nameof(ReloadCommand), typeof(ICommand), typeof(EmptyOrErrorView), null, BindingMode.OneWay);

    /// <summary>
    /// Bindable property TitleEmpty.
    /// </summary>
    public static readonly BindableProperty TitleEmptyProperty =
        BindableProperty.Create(nameof(TitleEmpty), typeof(string), typeof(EmptyOrErrorView), string.Empty, BindingMode.OneWay);

    /// <summary>
    /// Bindable property MessageEmpty.
    /// </summary>
    public static readonly BindableProperty MessageEmptyProperty =
        BindableProperty.Create(nameof(MessageEmpty), typeof(string), typeof(EmptyOrErrorView), AppStrings.EmptyMessage, BindingMode.OneWay);

    /// <summary>
    /// Bindable property ShowButtonReload.
    /// </summary>
    public static readonly BindableProperty ShowButtonReloadProperty =
        BindableProperty.Create(nameof(ShowButtonReload), typeof(bool), typeof(EmptyOrErrorView), true, BindingMode.OneWay);

    /// <summary>
    /// Initializes a new instance of the <see cref="EmptyOrErrorView"/> class.
    /// </summary>
    public EmptyOrErrorView()
    {
        // Loads the XAML tree, whose bindings all use x:Reference to this grid rather than
        // BindingContext, so the consumer's BindingContext only feeds the bindable properties set
        // on this view.
        InitializeComponent();
    }

    /// <summary>
    /// Indicates if view is loading.
    /// </summary>
    public bool IsRefreshing
    {
        // Also drives the whole grid's visibility through InvertedBoolConverter: while true, the
        // view is hidden regardless of HasError.
        get => (bool)GetValue(IsRefreshingProperty);
        set => SetValue(IsRefreshingProperty, value);
    }

    /// <summary>
    /// Indicates if view has error.
    /// </summary>
    public bool HasError
    {
        // Switches between the error labels (true) and the empty title and message (false); the
        // two groups are never visible together.
        get => (bool)GetValue(HasErrorProperty);
        set => SetValue(HasErrorProperty, value);
    }

    /// <summary>
    /// Message to show when an error has ocurred.
    /// </summary>
    public string MessageError
    {
        // Shown below the fixed AppStrings.ErrorMessage heading, so it holds the detail, not the
        // heading; defaults to an empty string.
        get => (string)GetValue(MessageErrorProperty);
        set => SetValue(MessageErrorProperty, value);
    }

    /// <summary>
    /// Command action to execute when the reload button is clicked.
    /// </summary>
    public ICommand ReloadCommand
    {
        // Null by default, so the reload button still shows (ShowButtonReload defaults to true)
        // but does nothing until a command is bound.
        get => (ICommand)GetValue(ReloadCommandProperty);
        set => SetValue(ReloadCommandProperty, value);
    }

    /// <summary>
    /// Title to show when view is empty.
    /// </summary>
    public string TitleEmpty
    {
        get => (string)GetValue(TitleEmptyProperty);
        set => SetValue(TitleEmptyProperty, value);
    }

    /// <summary>
    /// Message to show when view is empty.
    /// </summary>
    public string MessageEmpty
    {
        // Defaults to AppStrings.EmptyMessage, read once when the property is created, so a later
        // culture change does not update the default.
        get => (string)GetValue(MessageEmptyProperty);
        set => SetValue(MessageEmptyProperty, value);
    }

    /// <summary>
    /// Indicates if show or not the reload button.
    /// </summary>
    public bool ShowButtonReload
    {
        // Controls the button in both the error and the empty state; it is independent of
        // HasError.
        get => (bool)GetValue(ShowButtonReloadProperty);
        set => SetValue(ShowButtonReloadProperty, value);
    }
}
