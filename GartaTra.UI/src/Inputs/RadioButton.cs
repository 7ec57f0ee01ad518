using Microsoft.Maui.Controls.Shapes;

namespace GartaTra.UI.Inputs;

/// <summary>
/// Radio button with a disabled look apart from IsEnabled, a wrap mode for its text and the shape
/// of its checked mark.
/// </summary>
public class RadioButton : Microsoft.Maui.Controls.RadioButton
{
    /// <summary>
    /// Styles switch to the disabled look on this flag while the button keeps its IsEnabled.
    /// </summary>
    public static readonly BindableProperty IsDisabledProperty =
        BindableProperty.Create(nameof(IsDisabled), typeof(bool), typeof(RadioButton), false);

    public bool IsDisabled
    {
        get => (bool)GetValue(IsDisabledProperty);
        set => SetValue(IsDisabledProperty, value);
    }

    public static readonly BindableProperty LineBreakModeProperty =
        BindableProperty.Create(nameof(LineBreakMode), typeof(LineBreakMode), typeof(RadioButton), LineBreakMode.WordWrap);

    public LineBreakMode LineBreakMode
    {
        get => (LineBreakMode)GetValue(LineBreakModeProperty);
        set => SetValue(LineBreakModeProperty, value);
    }

    public static readonly BindableProperty SelectedIconGeomertyProperty =
        BindableProperty.Create(nameof(SelectedIconGeomerty), typeof(Geometry), typeof(RadioButton), PredefinedShapes.Dot);

    public Geometry SelectedIconGeomerty
    {
        get => (Geometry)GetValue(SelectedIconGeomertyProperty);
        set => SetValue(SelectedIconGeomertyProperty, value);
    }
}
