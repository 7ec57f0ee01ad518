/*
 * Shows one rule as a chip whose frame, icon and colours follow IsCheck, while the second label's
 * text is bound to Text. The constructor installs ChipCheckStyles as Resources, builds the frame
 * around the two labels, then calls UpdateCheck once so the first look matches IsCheck. After
 * that, OnPropertyChanged calls UpdateCheck again on every IsCheck change.
 */
using GartaTra.UI.AppConstants;
using GartaTra.UI.Resources.Styles;
using System.Runtime.CompilerServices;

namespace GartaTra.UI.Entries.Components;

/// <summary>
/// Chip for one password rule: a tick and the rule's text, highlighted while IsCheck is true. The
/// chip frame is enabled exactly while checked, which is what ChipFrameStyle keys its colours on.
/// </summary>
public class ChipCheckView : ContentView
{
    public static readonly BindableProperty IsCheckProperty =
        BindableProperty.Create(nameof(IsCheck), typeof(bool), typeof(ChipCheckView), false);

    public bool IsCheck
    {
        get => (bool)GetValue(IsCheckProperty);
        set => SetValue(IsCheckProperty, value);
    }

    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(ChipCheckView), string.Empty);

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    private readonly Frame _frame;
    private readonly Label _icon;
    private readonly Label _text;

    public ChipCheckView()
    {
        // Must run before the frame is built, because the frame's Style and the colours in
        // UpdateCheck are looked up in these resources.
        Resources = new ChipCheckStyles();

        _icon = new Label { FontFamily = "EltenorIconsFont", FontSize = 16, VerticalOptions = LayoutOptions.Center };
        _text = new Label { FontFamily = "Roboto", FontSize = 12, VerticalOptions = LayoutOptions.Center };
        _text.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));

        _frame = new Frame
        {
            Style = (Style)Resources["ChipFrameStyle"],
            Content = new HorizontalStackLayout { Spacing = 4, Children = { _icon, _text } }
        };
        Content = _frame;
        UpdateCheck();
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // Only IsCheck restyles the chip; Text reaches its label through the binding alone.
        if (propertyName == IsCheckProperty.PropertyName)
            UpdateCheck();
    }

    private void UpdateCheck()
    {
        // Skips calls that arrive before the constructor has assigned _frame; the constructor's
        // own call after Content is set applies the first state.
        if (_frame is null)
            return;

        _frame.IsEnabled = IsCheck;
        _icon.Text = IsCheck ? IconFontCodesConstants.CheckCircleSolid : IconFontCodesConstants.CloseCircleOutline;
        // Icon and text share one colour from the chip's resources: "InfoDark" while checked,
        // "SecondaryTint" otherwise.
        var color = (Color)Resources[IsCheck ? "InfoDark" : "SecondaryTint"];
        _icon.TextColor = color;
        _text.TextColor = color;
    }
}
