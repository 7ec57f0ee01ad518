namespace GartaTra.UI.Labels;

/// <summary>
/// Label whose text can shrink to fit one line; the Android handler does the fitting.
/// </summary>
public class LabelEltenor : Label, ILabelEltenor
{
    public static readonly BindableProperty AutoFitProperty =
        BindableProperty.Create(nameof(AutoFit), typeof(bool), typeof(LabelEltenor), false);

    public bool AutoFit
    {
        get => (bool)GetValue(AutoFitProperty);
        set => SetValue(AutoFitProperty, value);
    }
}
