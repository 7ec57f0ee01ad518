using Android.Text;
using AndroidX.AppCompat.Widget;
using Java.Lang;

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
        HandlerChanged += EntryPlainerEltenor_HandlerChanged;
    }

    #endregion

    #region Methods

    /// <summary>
    /// The filter is attached only when a handler appears, because the native view does not exist
    /// earlier; IsOnlyDigits set after that point has no effect.
    /// </summary>
    private void EntryPlainerEltenor_HandlerChanged(object sender, EventArgs e)
    {
        if (IsOnlyDigits)
        {
            if (sender is EntryPlainerEltenor view && view.Handler.PlatformView is AppCompatEditText nativeView)
            {
                // SetFilters replaces every existing filter on the native view, not just adds one.
                nativeView.SetFilters(new IInputFilter[] { new NoDotAndCommaInputFilter() });
            }
        }
    }

    #endregion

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
}
