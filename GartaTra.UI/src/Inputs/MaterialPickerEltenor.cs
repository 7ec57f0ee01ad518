/*
 * Wraps a BaseMaterialPickerEltenor in the same title, frame and helper layout that
 * BaseEntryEltenor's static helpers build for text fields. The inner picker's items, selection,
 * placeholder and fonts are bound to this view's own properties. SelectedItem is two-way at both
 * links, so a choice made in the picker reaches whatever this view's SelectedItem is bound to.
 * ChangeVisualState runs when the picker gains or loses focus and when IsValid or HelperText
 * changes. It picks Disabled first, then Focused, then Error, then Normal.
 */
using GartaTra.UI.Entries;
using System.Collections;
using System.Runtime.CompilerServices;

namespace GartaTra.UI.Inputs;

/// <summary>
/// Framed picker: title, then the picker with its drop-down icon, then the helper line. Visual
/// states: Normal, Focused, Disabled and Error.
/// </summary>
public class MaterialPickerEltenor : ContentView
{
    #region Bindable Properties

    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(MaterialPickerEltenor));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public static readonly BindableProperty TitleColorProperty =
        BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(MaterialPickerEltenor));

    public Color TitleColor
    {
        get => (Color)GetValue(TitleColorProperty);
        set => SetValue(TitleColorProperty, value);
    }

    public static readonly BindableProperty TitleFontFamilyProperty =
        BindableProperty.Create(nameof(TitleFontFamily), typeof(string), typeof(MaterialPickerEltenor));

    public string TitleFontFamily
    {
        get => (string)GetValue(TitleFontFamilyProperty);
        set => SetValue(TitleFontFamilyProperty, value);
    }

    public static readonly BindableProperty TitleFontSizeProperty =
        BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(MaterialPickerEltenor), 14d);

    public double TitleFontSize
    {
        get => (double)GetValue(TitleFontSizeProperty);
        set => SetValue(TitleFontSizeProperty, value);
    }

    /// <summary>
    /// Shown in the picker while nothing is selected.
    /// </summary>
    public static readonly BindableProperty PlaceholderProperty =
        BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(MaterialPickerEltenor));

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    public static readonly BindableProperty PlaceholderColorProperty =
        BindableProperty.Create(nameof(PlaceholderColor), typeof(Color), typeof(MaterialPickerEltenor));

    public Color PlaceholderColor
    {
        get => (Color)GetValue(PlaceholderColorProperty);
        set => SetValue(PlaceholderColorProperty, value);
    }

    public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(MaterialPickerEltenor));

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public static readonly BindableProperty FontFamilyProperty =
        BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(MaterialPickerEltenor));

    public string FontFamily
    {
        get => (string)GetValue(FontFamilyProperty);
        set => SetValue(FontFamilyProperty, value);
    }

    /// <summary>
    /// Picker text defaults to 16, while TitleFontSize and HelperFontSize default to 14.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty =
        BindableProperty.Create(nameof(FontSize), typeof(double), typeof(MaterialPickerEltenor), 16d);

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    public static readonly BindableProperty BackgroundPickerColorProperty =
        BindableProperty.Create(nameof(BackgroundPickerColor), typeof(Color), typeof(MaterialPickerEltenor));

    public Color BackgroundPickerColor
    {
        get => (Color)GetValue(BackgroundPickerColorProperty);
        set => SetValue(BackgroundPickerColorProperty, value);
    }

    public static readonly BindableProperty BorderColorProperty =
        BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(MaterialPickerEltenor));

    public Color BorderColor
    {
        get => (Color)GetValue(BorderColorProperty);
        set => SetValue(BorderColorProperty, value);
    }

    public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(MaterialPickerEltenor));

    /// <summary>
    /// Reaches the inner picker through a one-way binding, so assigning a new list here replaces
    /// the picker's items.
    /// </summary>
    public IList ItemsSource
    {
        get => (IList)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    /// <summary>
    /// Bindings made on this property without a mode are two-way, so selections flow back to the
    /// source.
    /// </summary>
    public static readonly BindableProperty SelectedItemProperty =
        BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(MaterialPickerEltenor), null, BindingMode.TwoWay);

    public object SelectedItem
    {
        get => GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    /// <summary>
    /// Path of the item property shown for each item, for example "Name".
    /// </summary>
    public static readonly BindableProperty ItemDisplayBindingProperty =
        BindableProperty.Create(nameof(ItemDisplayBinding), typeof(string), typeof(MaterialPickerEltenor),
            propertyChanged: (b, o, n) => ((MaterialPickerEltenor)b)._picker.ItemDisplayBinding = n is string path ? new Binding(path) : null);

    /// <summary>
    /// The change callback builds a new Binding from the path on the inner picker; null or a
    /// non-string clears it, and items then show as their ToString text. The callback runs only on
    /// change, so the default null does nothing.
    /// </summary>
    public string ItemDisplayBinding
    {
        get => (string)GetValue(ItemDisplayBindingProperty);
        set => SetValue(ItemDisplayBindingProperty, value);
    }

    public static readonly BindableProperty IconSourceProperty =
        BindableProperty.Create(nameof(IconSource), typeof(string), typeof(MaterialPickerEltenor));

    public string IconSource
    {
        get => (string)GetValue(IconSourceProperty);
        set => SetValue(IconSourceProperty, value);
    }

    public static readonly BindableProperty IconColorProperty =
        BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(MaterialPickerEltenor));

    public Color IconColor
    {
        get => (Color)GetValue(IconColorProperty);
        set => SetValue(IconColorProperty, value);
    }

    public static readonly BindableProperty HelperTextProperty =
        BindableProperty.Create(nameof(HelperText), typeof(string), typeof(MaterialPickerEltenor));

    public string HelperText
    {
        get => (string)GetValue(HelperTextProperty);
        set => SetValue(HelperTextProperty, value);
    }

    public static readonly BindableProperty HelperColorProperty =
        BindableProperty.Create(nameof(HelperColor), typeof(Color), typeof(MaterialPickerEltenor));

    public Color HelperColor
    {
        get => (Color)GetValue(HelperColorProperty);
        set => SetValue(HelperColorProperty, value);
    }

    public static readonly BindableProperty HelperFontFamilyProperty =
        BindableProperty.Create(nameof(HelperFontFamily), typeof(string), typeof(MaterialPickerEltenor));

    public string HelperFontFamily
    {
        get => (string)GetValue(HelperFontFamilyProperty);
        set => SetValue(HelperFontFamilyProperty, value);
    }

    public static readonly BindableProperty HelperFontSizeProperty =
        BindableProperty.Create(nameof(HelperFontSize), typeof(double), typeof(MaterialPickerEltenor), 14d);

    public double HelperFontSize
    {
        get => (double)GetValue(HelperFontSizeProperty);
        set => SetValue(HelperFontSizeProperty, value);
    }

    public static readonly BindableProperty HelperIconSourceProperty =
        BindableProperty.Create(nameof(HelperIconSource), typeof(string), typeof(MaterialPickerEltenor));

    public string HelperIconSource
    {
        get => (string)GetValue(HelperIconSourceProperty);
        set => SetValue(HelperIconSourceProperty, value);
    }

    public static readonly BindableProperty HelperIconColorProperty =
        BindableProperty.Create(nameof(HelperIconColor), typeof(Color), typeof(MaterialPickerEltenor));

    public Color HelperIconColor
    {
        get => (Color)GetValue(HelperIconColorProperty);
        set => SetValue(HelperIconColorProperty, value);
    }

    /// <summary>
    /// False with a helper text puts the picker in the Error state.
    /// </summary>
    public static readonly BindableProperty IsValidProperty =
        BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(MaterialPickerEltenor), true);

    /// <summary>
    /// Defaults to true, so a new picker is not in Error even when it has a helper text.
    /// </summary>
    public bool IsValid
    {
        get => (bool)GetValue(IsValidProperty);
        set => SetValue(IsValidProperty, value);
    }
    #endregion

    /// <summary>
    /// Focus on this picker drives the Focused state, and the ItemDisplayBinding callback writes to
    /// it.
    /// </summary>
    private readonly BaseMaterialPickerEltenor _picker;

    public MaterialPickerEltenor()
    {
        _picker = new BaseMaterialPickerEltenor { VerticalOptions = LayoutOptions.Center };
        _picker.SetBinding(Picker.ItemsSourceProperty, new Binding(nameof(ItemsSource), source: this));
        // TwoWay makes a user's pick update this view's SelectedItem; a change here also moves the
        // picker's selection.
        _picker.SetBinding(Picker.SelectedItemProperty, new Binding(nameof(SelectedItem), BindingMode.TwoWay, source: this));
        // Placeholder, not this view's Title, feeds Picker.Title, which is the text the picker
        // shows while nothing is selected.
        _picker.SetBinding(Picker.TitleProperty, new Binding(nameof(Placeholder), source: this));
        _picker.SetBinding(Picker.TitleColorProperty, new Binding(nameof(PlaceholderColor), source: this));
        _picker.SetBinding(Picker.TextColorProperty, new Binding(nameof(TextColor), source: this));
        _picker.SetBinding(Picker.FontFamilyProperty, new Binding(nameof(FontFamily), source: this));
        _picker.SetBinding(Picker.FontSizeProperty, new Binding(nameof(FontSize), source: this));
        // Focus changes of the inner picker are what move this view in and out of the Focused
        // state.
        _picker.Focused += (s, e) => ChangeVisualState();
        _picker.Unfocused += (s, e) => ChangeVisualState();

        // The drop-down icon gets no tap command, since null is passed for the command name.
        var icon = BaseEntryEltenor.CreateIcon(this, nameof(IconSource), nameof(IconColor), null);
        // Taps on the icon pass through to the elements beneath it instead of stopping at the
        // icon.
        icon.InputTransparent = true;

        var row = new Grid { ColumnSpacing = 8, ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) } };
        row.Add(_picker, 0, 0);
        row.Add(icon, 1, 0);

        var frame = BaseEntryEltenor.CreateFrame(this, row, nameof(BackgroundPickerColor));

        Content = new VerticalStackLayout
        {
            Spacing = 4,
            Children = { BaseEntryEltenor.CreateTitle(this), frame, BaseEntryEltenor.CreateHelper(this, out _) }
        };
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // IsEnabled is not checked here because the base VisualElement already calls
        // ChangeVisualState when it changes.
        if (propertyName == IsValidProperty.PropertyName || propertyName == HelperTextProperty.PropertyName)
            ChangeVisualState();
    }

    protected override void ChangeVisualState()
    {
        // Example: enabled, not focused, IsValid false and HelperText "Required" gives Error; with
        // an empty HelperText the same case is Normal. While the picker is focused an invalid
        // value still shows Focused, so Error appears only once focus leaves. The null-conditional
        // handles calls made before _picker is assigned, and the == true comparison treats them as
        // not focused.
        var state = !IsEnabled ? "Disabled"
            : _picker?.IsFocused == true ? "Focused"
            : !IsValid && !string.IsNullOrEmpty(HelperText) ? "Error"
            : "Normal";

        // The state names must exist in this view's visual state groups; if no group has the name,
        // GoToState changes nothing.
        VisualStateManager.GoToState(this, state);
    }
}
