/*
 * Wraps an inner Entry with a title, icons, a helper line and a bordered frame, and keeps that
 * Entry and the Text property in step. The constructor builds no layout; the static Create helpers
 * make the pieces, and SetHelperLabel connects a helper label built by a subclass. When the first
 * Entry appears, OnDescendantAdded adopts it. Typing then writes Text, and OnTextChanged writes
 * Text back into the Entry only when the two differ, which stops them feeding each other. Changes
 * to text, validity, read-only and focus all lead to ChangeVisualState, which picks one visual
 * state by a fixed precedence.
 */
using GartaTra.UI.Entries.Components;
using Microsoft.Maui.Controls.Shapes;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace GartaTra.UI.Entries;

/// <summary>
/// Text field with a title, leading and trailing icons and a helper line, drawn around an inner
/// entry. The first Entry placed anywhere inside becomes that inner entry: its typing flows into
/// Text, and Text flows back into it. Visual states: Normal, Focused, Disabled, ReadOnly, Error and
/// Valid.
/// </summary>
public class BaseEntryEltenor : ContentView
{
    #region Bindable Properties

    /// <summary>
    /// Two-way by default; every change raises TextChanged and reaches the inner entry.
    /// </summary>
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(BaseEntryEltenor), string.Empty, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((BaseEntryEltenor)b).OnTextChanged((string)o, (string)n));

    /// <summary>
    /// Typing in the inner entry writes here, and a null from the entry is turned into an empty
    /// string. A null set by a caller or a binding is stored as is.
    /// </summary>
    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    /// <summary>
    /// An empty or null Title hides the whole title line built by CreateTitle.
    /// </summary>
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(BaseEntryEltenor));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public static readonly BindableProperty TitleColorProperty =
        BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(BaseEntryEltenor));

    public Color TitleColor
    {
        get => (Color)GetValue(TitleColorProperty);
        set => SetValue(TitleColorProperty, value);
    }

    public static readonly BindableProperty TitleFontFamilyProperty =
        BindableProperty.Create(nameof(TitleFontFamily), typeof(string), typeof(BaseEntryEltenor));

    public string TitleFontFamily
    {
        get => (string)GetValue(TitleFontFamilyProperty);
        set => SetValue(TitleFontFamilyProperty, value);
    }

    public static readonly BindableProperty TitleFontSizeProperty =
        BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(BaseEntryEltenor), 14d);

    public double TitleFontSize
    {
        get => (double)GetValue(TitleFontSizeProperty);
        set => SetValue(TitleFontSizeProperty, value);
    }

    public static readonly BindableProperty PlaceholderProperty =
        BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(BaseEntryEltenor));

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    public static readonly BindableProperty PlaceholderColorProperty =
        BindableProperty.Create(nameof(PlaceholderColor), typeof(Color), typeof(BaseEntryEltenor));

    public Color PlaceholderColor
    {
        get => (Color)GetValue(PlaceholderColorProperty);
        set => SetValue(PlaceholderColorProperty, value);
    }

    public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(BaseEntryEltenor));

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public static readonly BindableProperty FontFamilyProperty =
        BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(BaseEntryEltenor));

    public string FontFamily
    {
        get => (string)GetValue(FontFamilyProperty);
        set => SetValue(FontFamilyProperty, value);
    }

    public static readonly BindableProperty FontSizeProperty =
        BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BaseEntryEltenor), 16d);

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    public static readonly BindableProperty BackgroundEntryColorProperty =
        BindableProperty.Create(nameof(BackgroundEntryColor), typeof(Color), typeof(BaseEntryEltenor));

    public Color BackgroundEntryColor
    {
        get => (Color)GetValue(BackgroundEntryColorProperty);
        set => SetValue(BackgroundEntryColorProperty, value);
    }

    public static readonly BindableProperty BorderColorProperty =
        BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(BaseEntryEltenor));

    public Color BorderColor
    {
        get => (Color)GetValue(BorderColorProperty);
        set => SetValue(BorderColorProperty, value);
    }

    /// <summary>
    /// Keyboard of the inner entry.
    /// </summary>
    public static readonly BindableProperty EntryKeyboardProperty =
        BindableProperty.Create(nameof(EntryKeyboard), typeof(Keyboard), typeof(BaseEntryEltenor), Keyboard.Default);

    public Keyboard EntryKeyboard
    {
        get => (Keyboard)GetValue(EntryKeyboardProperty);
        set => SetValue(EntryKeyboardProperty, value);
    }

    public static readonly BindableProperty IsOnlyDigitsProperty =
        BindableProperty.Create(nameof(IsOnlyDigits), typeof(bool), typeof(BaseEntryEltenor), false);

    public bool IsOnlyDigits
    {
        get => (bool)GetValue(IsOnlyDigitsProperty);
        set => SetValue(IsOnlyDigitsProperty, value);
    }

    /// <summary>
    /// Copied to the inner entry when it is adopted and again on each later change, so it can be
    /// set before or after the entry appears.
    /// </summary>
    public static readonly BindableProperty IsPasswordProperty =
        BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(BaseEntryEltenor), false);

    public bool IsPassword
    {
        get => (bool)GetValue(IsPasswordProperty);
        set => SetValue(IsPasswordProperty, value);
    }

    /// <summary>
    /// Each change re-picks the visual state. ReadOnly outranks Focused, Error and Valid; only
    /// Disabled outranks it.
    /// </summary>
    public static readonly BindableProperty IsReadOnlyProperty =
        BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(BaseEntryEltenor), false);

    public bool IsReadOnly
    {
        get => (bool)GetValue(IsReadOnlyProperty);
        set => SetValue(IsReadOnlyProperty, value);
    }

    public static readonly BindableProperty ReturnTypeProperty =
        BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(BaseEntryEltenor), ReturnType.Default);

    public ReturnType ReturnType
    {
        get => (ReturnType)GetValue(ReturnTypeProperty);
        set => SetValue(ReturnTypeProperty, value);
    }

    /// <summary>
    /// Shown under the field, with HelperIconSource, whenever it is not empty.
    /// </summary>
    public static readonly BindableProperty HelperTextProperty =
        BindableProperty.Create(nameof(HelperText), typeof(string), typeof(BaseEntryEltenor));

    public string HelperText
    {
        get => (string)GetValue(HelperTextProperty);
        set => SetValue(HelperTextProperty, value);
    }

    public static readonly BindableProperty HelperColorProperty =
        BindableProperty.Create(nameof(HelperColor), typeof(Color), typeof(BaseEntryEltenor));

    public Color HelperColor
    {
        get => (Color)GetValue(HelperColorProperty);
        set => SetValue(HelperColorProperty, value);
    }

    public static readonly BindableProperty HelperFontFamilyProperty =
        BindableProperty.Create(nameof(HelperFontFamily), typeof(string), typeof(BaseEntryEltenor));

    public string HelperFontFamily
    {
        get => (string)GetValue(HelperFontFamilyProperty);
        set => SetValue(HelperFontFamilyProperty, value);
    }

    public static readonly BindableProperty HelperFontSizeProperty =
        BindableProperty.Create(nameof(HelperFontSize), typeof(double), typeof(BaseEntryEltenor), 14d);

    public double HelperFontSize
    {
        get => (double)GetValue(HelperFontSizeProperty);
        set => SetValue(HelperFontSizeProperty, value);
    }

    public static readonly BindableProperty HelperIconSourceProperty =
        BindableProperty.Create(nameof(HelperIconSource), typeof(string), typeof(BaseEntryEltenor));

    public string HelperIconSource
    {
        get => (string)GetValue(HelperIconSourceProperty);
        set => SetValue(HelperIconSourceProperty, value);
    }

    public static readonly BindableProperty HelperIconColorProperty =
        BindableProperty.Create(nameof(HelperIconColor), typeof(Color), typeof(BaseEntryEltenor));

    public Color HelperIconColor
    {
        get => (Color)GetValue(HelperIconColorProperty);
        set => SetValue(HelperIconColorProperty, value);
    }

    /// <summary>
    /// Style of the helper label; null leaves the helper colour and font properties in charge.
    /// </summary>
    public static readonly BindableProperty HelperStyleProperty =
        BindableProperty.Create(nameof(HelperStyle), typeof(Style), typeof(BaseEntryEltenor));

    /// <summary>
    /// A style set before SetHelperLabel runs is applied when it does. Later changes reach the
    /// label through OnPropertyChanged.
    /// </summary>
    public Style HelperStyle
    {
        get => (Style)GetValue(HelperStyleProperty);
        set => SetValue(HelperStyleProperty, value);
    }

    /// <summary>
    /// False puts the field in the Error state once it holds text.
    /// </summary>
    public static readonly BindableProperty IsValidProperty =
        BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(BaseEntryEltenor), true);

    /// <summary>
    /// Error also needs the field enabled, not read-only, and its inner entry unfocused, because
    /// ChangeVisualState tests those first; so the user sees Error after leaving the field.
    /// </summary>
    public bool IsValid
    {
        get => (bool)GetValue(IsValidProperty);
        set => SetValue(IsValidProperty, value);
    }

    /// <summary>
    /// Also shows the Valid state for valid text, not only the Error state.
    /// </summary>
    public static readonly BindableProperty IsValidAndErrorStatesEnabledProperty =
        BindableProperty.Create(nameof(IsValidAndErrorStatesEnabled), typeof(bool), typeof(BaseEntryEltenor), false);

    /// <summary>
    /// Valid needs text, IsValid true, and the same enabled, writable, unfocused field. While this
    /// is false, valid text stays Normal.
    /// </summary>
    public bool IsValidAndErrorStatesEnabled
    {
        get => (bool)GetValue(IsValidAndErrorStatesEnabledProperty);
        set => SetValue(IsValidAndErrorStatesEnabledProperty, value);
    }

    public static readonly BindableProperty IsLeadingIconVisibleProperty =
        BindableProperty.Create(nameof(IsLeadingIconVisible), typeof(bool), typeof(BaseEntryEltenor), false);

    public bool IsLeadingIconVisible
    {
        get => (bool)GetValue(IsLeadingIconVisibleProperty);
        set => SetValue(IsLeadingIconVisibleProperty, value);
    }

    public static readonly BindableProperty LeadingIconSourceProperty =
        BindableProperty.Create(nameof(LeadingIconSource), typeof(string), typeof(BaseEntryEltenor));

    public string LeadingIconSource
    {
        get => (string)GetValue(LeadingIconSourceProperty);
        set => SetValue(LeadingIconSourceProperty, value);
    }

    public static readonly BindableProperty LeadingIconColorProperty =
        BindableProperty.Create(nameof(LeadingIconColor), typeof(Color), typeof(BaseEntryEltenor));

    public Color LeadingIconColor
    {
        get => (Color)GetValue(LeadingIconColorProperty);
        set => SetValue(LeadingIconColorProperty, value);
    }

    public static readonly BindableProperty LeadingIconTappedCommandProperty =
        BindableProperty.Create(nameof(LeadingIconTappedCommand), typeof(ICommand), typeof(BaseEntryEltenor));

    public ICommand LeadingIconTappedCommand
    {
        get => (ICommand)GetValue(LeadingIconTappedCommandProperty);
        set => SetValue(LeadingIconTappedCommandProperty, value);
    }

    public static readonly BindableProperty IsTrailingIconVisibleProperty =
        BindableProperty.Create(nameof(IsTrailingIconVisible), typeof(bool), typeof(BaseEntryEltenor), false);

    public bool IsTrailingIconVisible
    {
        get => (bool)GetValue(IsTrailingIconVisibleProperty);
        set => SetValue(IsTrailingIconVisibleProperty, value);
    }

    public static readonly BindableProperty TrailingIconSourceProperty =
        BindableProperty.Create(nameof(TrailingIconSource), typeof(string), typeof(BaseEntryEltenor));

    public string TrailingIconSource
    {
        get => (string)GetValue(TrailingIconSourceProperty);
        set => SetValue(TrailingIconSourceProperty, value);
    }

    public static readonly BindableProperty TrailingIconColorProperty =
        BindableProperty.Create(nameof(TrailingIconColor), typeof(Color), typeof(BaseEntryEltenor));

    public Color TrailingIconColor
    {
        get => (Color)GetValue(TrailingIconColorProperty);
        set => SetValue(TrailingIconColorProperty, value);
    }

    public static readonly BindableProperty TrailingIconTappedCommandProperty =
        BindableProperty.Create(nameof(TrailingIconTappedCommand), typeof(ICommand), typeof(BaseEntryEltenor));

    public ICommand TrailingIconTappedCommand
    {
        get => (ICommand)GetValue(TrailingIconTappedCommandProperty);
        set => SetValue(TrailingIconTappedCommandProperty, value);
    }
    #endregion

    /// <summary>
    /// Not raised when Text moves between null and empty, so subscribers see only real edits.
    /// </summary>
    public event EventHandler<TextChangedEventArgs> TextChanged;

    /// <summary>
    /// Set once, to the first Entry added below this view, and never replaced. Until then Text
    /// lives only in the bindable property, and it is copied into the entry on adoption.
    /// </summary>
    private Entry _entry;
    /// <summary>
    /// Stays null until SetHelperLabel is called, and HelperStyle changes are ignored while it is
    /// null.
    /// </summary>
    private Label _helperLabel;

    public BaseEntryEltenor()
    {
        // DescendantAdded fires for elements at any depth, so the inner entry may sit inside
        // frames and grids. Subscribing in the constructor also catches an entry added by XAML
        // content or by a subclass.
        DescendantAdded += OnDescendantAdded;
    }

    #region Methods

    private void OnDescendantAdded(object sender, ElementEventArgs e)
    {
        // Once an entry is adopted, every later descendant is ignored, including further Entries,
        // so only one inner entry is ever wired.
        if (_entry is not null || e.Element is not Entry entry)
            return;

        _entry = entry;
        entry.IsPassword = IsPassword;
        // Text is copied before the TextChanged handler is attached, so this copy is not echoed
        // back into Text. An empty Text leaves whatever the entry already holds.
        if (!string.IsNullOrEmpty(Text))
            entry.Text = Text;
        // Example: the user types "a". Text becomes "a", OnTextChanged finds the entry already
        // holding "a" and skips writing it back, then raises TextChanged with "" and "a".
        entry.TextChanged += (s, args) => Text = args.NewTextValue ?? string.Empty;
        // Focus enters the state choice through _entry.IsFocused, so both focus events re-pick the
        // state.
        entry.Focused += (s, args) => ChangeVisualState();
        entry.Unfocused += (s, args) => ChangeVisualState();
    }

    private void OnTextChanged(string oldValue, string newValue)
    {
        // Writing only when the values differ breaks the loop from entry to Text and back. A
        // caller setting Text to "42" updates the entry once, the entry's TextChanged sets Text to
        // the same "42", and an unchanged value raises no second property change.
        if (_entry is not null && _entry.Text != newValue)
            _entry.Text = newValue;

        // A binding's null in place of the empty default is no typing: a form doesn't open with its messages.
        if (string.IsNullOrEmpty(oldValue) && string.IsNullOrEmpty(newValue))
            return;
        // An edit from "a" to "" is still raised, because only the new value is empty.
        TextChanged?.Invoke(this, new TextChangedEventArgs(oldValue, newValue));
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // Each change is forwarded only once its target exists. Before that, the adoption step and
        // SetHelperLabel read the current values instead.
        if (propertyName == IsPasswordProperty.PropertyName && _entry is not null)
            _entry.IsPassword = IsPassword;
        else if (propertyName == HelperStyleProperty.PropertyName && _helperLabel is not null)
            _helperLabel.Style = HelperStyle;

        // These four properties feed ChangeVisualState directly; focus reaches it through the
        // entry's handlers.
        if (propertyName == TextProperty.PropertyName || propertyName == IsValidProperty.PropertyName
            || propertyName == IsReadOnlyProperty.PropertyName || propertyName == IsValidAndErrorStatesEnabledProperty.PropertyName)
            ChangeVisualState();
    }

    /// <summary>
    /// An empty field is never marked Error or Valid, so a form does not open in red.
    /// </summary>
    protected override void ChangeVisualState()
    {
        // Null and empty Text count alike as no text.
        var hasText = !string.IsNullOrEmpty(Text);
        // The first match wins, in this order: Disabled, ReadOnly, Focused, Error, Valid, Normal.
        // Example: an enabled, writable, unfocused field with Text "abc" and IsValid false gives
        // Error. With IsValid true and IsValidAndErrorStatesEnabled false it gives Normal. The
        // same text while the entry is focused gives Focused.
        var state = !IsEnabled ? "Disabled"
            : IsReadOnly ? "ReadOnly"
            : _entry?.IsFocused == true ? "Focused"
            : hasText && !IsValid ? "Error"
            : hasText && IsValidAndErrorStatesEnabled ? "Valid"
            : "Normal";

        // The names must match states that a style or XAML defines on this view; GoToState returns
        // false and changes nothing for an unknown name.
        VisualStateManager.GoToState(this, state);
    }

    /// <summary>
    /// Title line bound by name to the source's Title, TitleColor, TitleFontFamily and TitleFontSize;
    /// hidden while Title is empty.
    /// </summary>
    internal static View CreateTitle(BindableObject source)
    {
        // Its BindingContext is the source, so bindings inside the title view resolve against the
        // source's properties.
        var title = new TitleView { BindingContext = source };
        // Visibility follows Title itself, so the line takes no space while Title is null or
        // empty.
        title.SetBinding(IsVisibleProperty, new Binding(nameof(Title), source: source, converter: HasTextConverter.Instance));
        return title;
    }

    /// <summary>
    /// Helper line (icon and text) bound by name to the source's Helper* properties; hidden while
    /// HelperText is empty.
    /// </summary>
    internal static View CreateHelper(BindableObject source, out Label text)
    {
        // The helper icon is a glyph of the icon font, so HelperIconSource holds the text to draw
        // rather than an image path.
        var icon = new Label { FontFamily = "EltenorIconsFont", FontSize = 20 };
        icon.SetBinding(Label.TextProperty, new Binding(nameof(HelperIconSource), source: source));
        icon.SetBinding(Label.TextColorProperty, new Binding(nameof(HelperIconColor), source: source));

        // Returned through out so the caller can hand it to SetHelperLabel, which is the only way
        // HelperStyle reaches it.
        text = new Label { VerticalOptions = LayoutOptions.Center };
        text.SetBinding(Label.TextProperty, new Binding(nameof(HelperText), source: source));
        text.SetBinding(Label.TextColorProperty, new Binding(nameof(HelperColor), source: source));
        text.SetBinding(Label.FontFamilyProperty, new Binding(nameof(HelperFontFamily), source: source));
        text.SetBinding(Label.FontSizeProperty, new Binding(nameof(HelperFontSize), source: source));

        // The icon column sizes to the glyph and the text takes the rest, 4 units apart, so long
        // helper text wraps beside the icon.
        var row = new Grid { ColumnSpacing = 4, ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star) } };
        row.Add(icon, 0, 0);
        row.Add(text, 1, 0);
        // Hiding the row hides the icon too, so a HelperIconSource alone never shows a line.
        row.SetBinding(IsVisibleProperty, new Binding(nameof(HelperText), source: source, converter: HasTextConverter.Instance));
        return row;
    }

    /// <summary>
    /// Icon-font label that runs the command bound by name on tap.
    /// </summary>
    internal static Label CreateIcon(BindableObject source, string iconPath, string colorPath, string commandPath)
    {
        // Each of the three paths is a property name looked up on source, so callers choose which
        // icon, colour and command properties the label follows.
        var icon = new Label { FontFamily = "EltenorIconsFont", FontSize = 20, VerticalOptions = LayoutOptions.Center };
        icon.SetBinding(Label.TextProperty, new Binding(iconPath, source: source));
        icon.SetBinding(Label.TextColorProperty, new Binding(colorPath, source: source));
        // A null commandPath gives a plain icon with no tap handling.
        if (commandPath is not null)
        {
            var tap = new TapGestureRecognizer();
            // The command is bound rather than copied, so a command assigned later still runs on
            // tap.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: source));
            icon.GestureRecognizers.Add(tap);
        }
        return icon;
    }

    /// <summary>
    /// The rounded, bordered box around an input row, its background and border bound by name to
    /// the source's backgroundPath and BorderColor.
    /// </summary>
    internal static Border CreateFrame(BindableObject source, View row, string backgroundPath)
    {
        // Padding is 12 on the left and right and 0 on the top and bottom. The box is at least 48
        // high, and its corners have radius 8.
        var frame = new Border
        {
            Padding = new Thickness(12, 0),
            MinimumHeightRequest = 48,
            StrokeThickness = 1,
            StrokeShape = new RoundRectangle { CornerRadius = 8 },
            Content = row
        };
        // backgroundPath lets each caller pick the colour property that fills the box; the stroke
        // always follows BorderColor.
        frame.SetBinding(BackgroundColorProperty, new Binding(backgroundPath, source: source));
        frame.SetBinding(Border.StrokeProperty, new Binding(nameof(BorderColor), source: source));
        return frame;
    }

    /// <summary>
    /// Lets the Helper properties reach a helper label built by a subclass.
    /// </summary>
    protected void SetHelperLabel(Label helperLabel)
    {
        _helperLabel = helperLabel;
        // Applied now because OnPropertyChanged only forwards later HelperStyle changes.
        _helperLabel.Style = HelperStyle;
    }

    /// <summary>
    /// Turns a bound value into visibility for CreateTitle and CreateHelper.
    /// </summary>
    private sealed class HasTextConverter : IValueConverter
    {
        /// <summary>
        /// The converter is stateless, so one shared instance serves every binding.
        /// </summary>
        public static readonly HasTextConverter Instance = new();

        /// <summary>
        /// Only a non-empty string gives true: "x" is true, while "", null and a non-string such as
        /// 5 are false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !string.IsNullOrEmpty(value as string);

        /// <summary>
        /// The visibility bindings here are one-way by default, so they never call this.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    #endregion
}
