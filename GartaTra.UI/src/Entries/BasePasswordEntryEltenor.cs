/*
 * Wraps an inner EntryPlainerEltenor as a password field whose trailing icon toggles masking. The
 * constructor starts masked with the hidden icon and wires UpdateIconPasswordCommand to the
 * toggle. Every named property change on this control is forwarded to OnEntryPropertyChanged,
 * which copies Text into the inner entry.
 */
using System.Runtime.CompilerServices;

namespace GartaTra.UI.Entries;

public class BasePasswordEntryEltenor : BaseEntryEltenor
{

    /// <summary>
    /// Dereferenced without a null check by the toggle and by Text forwarding, so it must be
    /// assigned before either runs.
    /// </summary>
    protected EntryPlainerEltenor Entry;

    #region Bindable Properties

    public static readonly BindableProperty PasswordShowIconSourceProperty =
        BindableProperty.Create(nameof(PasswordShowIconSource), typeof(string), typeof(BasePasswordEntryEltenor), "\ue97b",
            BindingMode.OneWay);
    public string PasswordShowIconSource
    {
        get => (string)GetValue(PasswordShowIconSourceProperty);
        set => SetValue(PasswordShowIconSourceProperty, value);
    }

    public static readonly BindableProperty PasswordHiddenIconSourceProperty =
        BindableProperty.Create(nameof(PasswordHiddenIconSource), typeof(string), typeof(BasePasswordEntryEltenor), "\ue94b",
            BindingMode.OneWay);
    public string PasswordHiddenIconSource
    {
        get => (string)GetValue(PasswordHiddenIconSourceProperty);
        set => SetValue(PasswordHiddenIconSourceProperty, value);
    }

    #endregion

    #region Commands

    public Command UpdateIconPasswordCommand { get; private set; }

    #endregion

    #region Properties

    /// <summary>
    /// Starts true to match IsPassword set in the constructor; the toggle flips it rather than
    /// reading the inner entry's state.
    /// </summary>
    private bool _isPassword = true;

    #endregion

    #region Constructors

    public BasePasswordEntryEltenor() : base()
    {
        VisualStateManager.GoToState(this, "Normal");
        // The inner entry takes IsPassword when it is placed, so the field begins masked.
        IsPassword = true;

        UpdateIconPasswordCommand = new Command(() =>
        {
            UpdateIconPassword();
        });

        // PasswordHiddenIconSource still holds its default here, so a later change to it shows
        // only after a toggle.
        TrailingIconSource = PasswordHiddenIconSource;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Masked pairs with the hidden icon: after one toggle from the start, text shows and
    /// PasswordShowIconSource is displayed.
    /// </summary>
    private void UpdateIconPassword()
    {
        _isPassword = !_isPassword;
        Entry.IsPassword = _isPassword;
        TrailingIconSource = _isPassword ? PasswordHiddenIconSource : PasswordShowIconSource;
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        if (string.IsNullOrEmpty(propertyName))
            return;

        OnEntryPropertyChanged(propertyName);
    }

    /// <summary>
    /// Subclasses override this to forward more properties; the base handles only Text.
    /// </summary>
    protected virtual void OnEntryPropertyChanged([CallerMemberName] string propertyName = null)
    {
        if (propertyName == TextProperty.PropertyName)
            Entry.Text = Text;
    }

    #endregion
}
