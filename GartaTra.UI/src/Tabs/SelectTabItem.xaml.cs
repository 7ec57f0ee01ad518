/*
 * Wraps an inner radioButton as a selectable tab item. It exposes bindable icon, checked and
 * disabled properties, and pushes checked and disabled changes onto radioButton as they happen. A
 * disabled change also swaps radioButton's style for one looked up by key in this control's
 * resources.
 */
using CommunityToolkit.Maui.Behaviors;
using GartaTra.UI.Resources.Styles;
using Color = Microsoft.Maui.Graphics.Color;

namespace GartaTra.UI.Tabs;

public partial class SelectTabItem
{
    #region Properties

    /// <summary>
    /// The new modifier hides an inherited IconColor member. Code that holds the base type still
    /// reaches the hidden member, not this one. The #AARRGGBB default has alpha 00, so it is fully
    /// transparent until set.
    /// </summary>
    public new static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(SelectTabItem), Color.FromArgb("#00FF0000"));

    public new Color IconColor
    {
        get => (Color)GetValue(IconColorProperty);
        set => SetValue(IconColorProperty, value);
    }

    /// <summary>
    /// Defaults to the same transparent colour as IconColor.
    /// </summary>
    public static readonly BindableProperty ViewIconColorProperty = BindableProperty.Create(nameof(ViewIconColor), typeof(Color), typeof(SelectTabItem), Color.FromArgb("#00FF0000"));

    public Color ViewIconColor
    {
        get => (Color)GetValue(ViewIconColorProperty);
        set => SetValue(ViewIconColorProperty, value);
    }

    public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(string), typeof(SelectTabItem), string.Empty);

    public string IconSource
    {
        get => (string)GetValue(IconSourceProperty);
        set => SetValue(IconSourceProperty, value);
    }

    public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SelectTabItem), false);

    public bool IsChecked
    {
        get => (bool)GetValue(IsCheckedProperty);
        set => SetValue(IsCheckedProperty, value);
    }

    public static readonly BindableProperty IsDisabledProperty = BindableProperty.Create(nameof(IsDisabled), typeof(bool), typeof(SelectTabItem), false);

    public bool IsDisabled
    {
        get => (bool)GetValue(IsDisabledProperty);
        set => SetValue(IsDisabledProperty, value);
    }
    #endregion

    public SelectTabItem()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The base call runs first so binding notification still happens. The branches then compare
    /// against the registered property names, so no other property change touches radioButton.
    /// </summary>
    protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName == IsCheckedProperty.PropertyName)
        {
            if (IsChecked)
            {
                // Setting radioButton only inside this handler means it follows IsChecked only
                // when the property's value actually changes.
                radioButton.IsChecked = true;
            }
            else
            {
                radioButton.IsChecked = false;
            }
        }

        if (propertyName == IsDisabledProperty.PropertyName)
        {
            if (IsDisabled)
            {
                radioButton.IsDisabled = true;
                // The resource indexer throws if the key is missing, so both style keys must be
                // defined in this control's resources.
                radioButton.Style = (Style)Resources["SelectDisabledTabRadioButtonStyle"];
            }
            else
            {
                radioButton.IsDisabled = false;
                radioButton.Style = (Style)Resources["SelectTabRadioButtonStyle"];
            }
        }
    }
}
