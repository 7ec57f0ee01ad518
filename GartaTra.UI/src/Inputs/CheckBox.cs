/*
 * Extends the MAUI check box with bindable caption, colour, font, border and box colours, plus
 * IsDisabled and Type. In this class only IsDisabled has behaviour. It acts through the
 * CheckedChanged handler set in the constructor, which unticks the box whenever a tick arrives
 * while IsDisabled is true. The other added properties hold values that are not read here.
 */
namespace GartaTra.UI.Inputs;

/// <summary>
/// Check box with a caption, a border and box colour, and a disabled look apart from IsEnabled.
/// </summary>
public class CheckBox : Microsoft.Maui.Controls.CheckBox
{
    /// <summary>
    /// Single stands alone; Multiple is one of several choices that may be ticked together.
    /// </summary>
    public enum CheckType
    {
        Single,
        Multiple
    }

    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(CheckBox));

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(CheckBox));

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public static readonly BindableProperty FontFamilyProperty =
        BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(CheckBox));

    public string FontFamily
    {
        get => (string)GetValue(FontFamilyProperty);
        set => SetValue(FontFamilyProperty, value);
    }

    /// <summary>
    /// An unset FontSize is 14.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty =
        BindableProperty.Create(nameof(FontSize), typeof(double), typeof(CheckBox), 14d);

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    public static readonly BindableProperty BorderColorProperty =
        BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(CheckBox));

    public Color BorderColor
    {
        get => (Color)GetValue(BorderColorProperty);
        set => SetValue(BorderColorProperty, value);
    }

    public static readonly BindableProperty BoxBackgroundColorProperty =
        BindableProperty.Create(nameof(BoxBackgroundColor), typeof(Color), typeof(CheckBox));

    public Color BoxBackgroundColor
    {
        get => (Color)GetValue(BoxBackgroundColorProperty);
        set => SetValue(BoxBackgroundColorProperty, value);
    }

    /// <summary>
    /// While true a tick is undone at once, so the box keeps its state but still shows it.
    /// </summary>
    public static readonly BindableProperty IsDisabledProperty =
        BindableProperty.Create(nameof(IsDisabled), typeof(bool), typeof(CheckBox), false);

    public bool IsDisabled
    {
        get => (bool)GetValue(IsDisabledProperty);
        set => SetValue(IsDisabledProperty, value);
    }

    /// <summary>
    /// Type starts as Single.
    /// </summary>
    public static readonly BindableProperty TypeProperty =
        BindableProperty.Create(nameof(Type), typeof(CheckType), typeof(CheckBox), CheckType.Single);

    public CheckType Type
    {
        get => (CheckType)GetValue(TypeProperty);
        set => SetValue(TypeProperty, value);
    }

    public CheckBox()
    {
        // Unticking while disabled sets IsChecked to false, which raises CheckedChanged again with
        // Value false; the condition ignores that call, so the handler does not loop. Turning
        // IsDisabled on does not clear a box that is already ticked, and unticking is still
        // allowed.
        CheckedChanged += (s, e) =>
        {
            if (IsDisabled && e.Value)
                IsChecked = false;
        };
    }
}
