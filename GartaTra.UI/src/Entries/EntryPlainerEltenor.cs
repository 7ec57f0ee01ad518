#if ANDROID
using Android.Text;
using AndroidX.AppCompat.Widget;
using Java.Lang;
#endif

namespace GartaTra.UI.Entries;

public class EntryPlainerEltenor : Entry
{
    #region Bindable Properties

    public static readonly BindableProperty IsOnlyDigitsProperty =
       BindableProperty.Create(nameof(IsOnlyDigits), typeof(bool), typeof(EntryPlainerEltenor), false,
           BindingMode.OneWay);
    public bool IsOnlyDigits
    {
        get => (bool)GetValue(IsOnlyDigitsProperty);
        set => SetValue(IsOnlyDigitsProperty, value);
    }

    #endregion

    #region Constructors

    public EntryPlainerEltenor()
    {
#if ANDROID
        HandlerChanged += EntryPlainerEltenor_HandlerChanged;
#else
        TextChanged += EntryPlainerEltenor_TextChanged;
#endif
    }

    #endregion

    #region Methods

#if ANDROID
    /// <summary>
    /// The filter is attached only when a handler appears, because the native view does not exist
    /// earlier; IsOnlyDigits set after that point has no effect.
    /// </summary>
    private void EntryPlainerEltenor_HandlerChanged(object sender, EventArgs e)
    {
        if (IsOnlyDigits)
        {
            if (sender is EntryPlainerEltenor view && view.Handler?.PlatformView is AppCompatEditText nativeView)
            {
                // SetFilters replaces every existing filter on the native view, not just adds one.
                nativeView.SetFilters(new IInputFilter[] { new NoDotAndCommaInputFilter() });
            }
        }
    }

#else
    /// <summary>
    /// Without the native filter, a change that inserts a dot or comma is undone as a whole, as
    /// the Android filter rejects it.
    /// </summary>
    private void EntryPlainerEltenor_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (IsOnlyDigits && e.NewTextValue is { } text && (text.Count(c => c is '.' or ',') > (e.OldTextValue ?? "").Count(c => c is '.' or ',')))
            Text = e.OldTextValue;
    }
#endif

    #endregion

#if ANDROID
    #region Classes

    public class NoDotAndCommaInputFilter : Java.Lang.Object, IInputFilter
    {
        /// <summary>
        /// Rejects the whole inserted chunk if any character is a dot or comma; pasting "1.5"
        /// inserts nothing, not "15".
        /// </summary>
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            for (int i = start; i < end; i++)
            {
                if (source.CharAt(i) == '.' || source.CharAt(i) == ',')
                {
                    return new Java.Lang.String(string.Empty);
                }
            }
            // Returning source unchanged accepts the input as typed.
            return source;
        }
    }

    #endregion
#endif
}
