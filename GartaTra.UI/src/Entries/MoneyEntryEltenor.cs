/*
 * Numeric money entry that reacts to each text change by trimming a leading zero and clearing
 * input above MaxAmount. Otherwise it executes ChangeValueCommand with ChangeValueParameter. The
 * constructor subscribes the handler and sets default icons, keyboard, colours and helper text.
 */
using System.Windows.Input;

namespace GartaTra.UI.Entries;

public class MoneyEntryEltenor : EntryEltenor
{
    #region Bindable Properties

    public static readonly BindableProperty IsValidAmountProperty =
        BindableProperty.Create(nameof(IsValidAmount), typeof(bool), typeof(MoneyEntryEltenor), false,
            BindingMode.TwoWay);
    public bool IsValidAmount
    {
        get => (bool)GetValue(IsValidAmountProperty);
        set => SetValue(IsValidAmountProperty, value);
    }

    public static readonly BindableProperty MaxAmountProperty =
        BindableProperty.Create(nameof(MaxAmount), typeof(decimal), typeof(MoneyEntryEltenor), 0M,
            BindingMode.OneWay);
    public decimal MaxAmount
    {
        get => (decimal)GetValue(MaxAmountProperty);
        set => SetValue(MaxAmountProperty, value);
    }

    public static readonly BindableProperty ChangeValueCommandProperty =
        BindableProperty.Create(nameof(ChangeValueCommand), typeof(ICommand), typeof(MoneyEntryEltenor), null,
            BindingMode.OneWay);
    public ICommand ChangeValueCommand
    {
        get => (ICommand)GetValue(ChangeValueCommandProperty);
        set => SetValue(ChangeValueCommandProperty, value);
    }

    public static readonly BindableProperty ChangeValueParameterProperty =
        BindableProperty.Create(nameof(ChangeValueParameter), typeof(object), typeof(MoneyEntryEltenor), null,
            BindingMode.OneWay);
    public object ChangeValueParameter
    {
        get => GetValue(ChangeValueParameterProperty);
        set => SetValue(ChangeValueParameterProperty, value);
    }

    #endregion

    #region Constructors

    public MoneyEntryEltenor()
    {
        TextChanged += MoneyEntryEltenorTextChanged;

        //Some defaults
        IsLeadingIconVisible = true;
        LeadingIconSource = "EltenorIconsFont";
        LeadingIconSource = "\ue937";
        EntryKeyboard = Keyboard.Numeric;
        // The resource indexer throws if no PrimaryHue resource exists when the control is
        // constructed.
        LeadingIconColor = (Color)Application.Current.Resources["PrimaryHue"];
        HelperText = "Ingresa el monto que deseas abonar, el monto mínimo debe ser mayor o igual a 1 y el monto máximo es igual que el desempeño";
        HelperIconColor = Color.FromArgb("#007faa");
        HelperIconSource = "\ue953";
    }

    #endregion

    #region Methods

    private void MoneyEntryEltenorTextChanged(object sender, TextChangedEventArgs e)
    {
        if (!IsEnabled && !IsVisible)
            return;

        if (string.IsNullOrEmpty(e.NewTextValue))
        {
            Text = string.Empty;
        }
        else
        {
            // Assigning Text raises TextChanged again, so "007" becomes "07" and then "7" over two
            // re-entries.
            Text = e.NewTextValue.StartsWith('0') ? e.NewTextValue[1..] : e.NewTextValue;
        }

        decimal valueEntry = 0;

        // Parsing uses the incoming text, not the trimmed Text; text that fails to parse counts as
        // 0.
        if (decimal.TryParse(e.NewTextValue, out decimal value))
        {
            valueEntry = value;
        }

        // MaxAmount defaults to 0, so unless it is set, any positive amount is cleared. With
        // MaxAmount 100, typing "150" empties the field and skips the command.
        if (valueEntry > MaxAmount)
        {
            Text = string.Empty;
            return;
        }

        // Also runs for unparseable text, because 0 is not above a non-negative MaxAmount.
        ChangeValueCommand?.Execute(ChangeValueParameter);
    }

    #endregion
}
