/*
 * A header control for simulator steps. Title, Subtitle and Progress are plain bindable properties
 * read by the XAML, while the step text is written from code. StepNumber and StepTotal each call
 * ShowStep when they change. The constructor calls it once after InitializeComponent, so the
 * defaults show as "1 de 1".
 */
namespace GartaTra.QuasaNex.Views.Simulator;

/// <summary>
/// Head of each simulator step: a ring filled to Progress with "step of total" in it, the step's
/// title and its subtitle.
/// </summary>
public partial class SimulatorHeaderView : ContentView
{
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(SimulatorHeaderView));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public static readonly BindableProperty SubtitleProperty =
        BindableProperty.Create(nameof(Subtitle), typeof(string), typeof(SimulatorHeaderView));

    public string Subtitle
    {
        get => (string)GetValue(SubtitleProperty);
        set => SetValue(SubtitleProperty, value);
    }

    /// <summary>
    /// Defaults to 0. No clamping or scaling happens here; the value reaches the ring as it is set.
    /// </summary>
    public static readonly BindableProperty ProgressProperty =
        BindableProperty.Create(nameof(Progress), typeof(float), typeof(SimulatorHeaderView), 0f);

    public float Progress
    {
        get => (float)GetValue(ProgressProperty);
        set => SetValue(ProgressProperty, value);
    }

    /// <summary>
    /// Default 1. Setting step 2 and then total 4 runs ShowStep after each set, so the label
    /// briefly reads "2 de 1" before "2 de 4".
    /// </summary>
    public static readonly BindableProperty StepNumberProperty =
        BindableProperty.Create(nameof(StepNumber), typeof(int), typeof(SimulatorHeaderView), 1, propertyChanged: (b, o, n) => ((SimulatorHeaderView)b).ShowStep());

    public int StepNumber
    {
        get => (int)GetValue(StepNumberProperty);
        set => SetValue(StepNumberProperty, value);
    }

    public static readonly BindableProperty StepTotalProperty =
        BindableProperty.Create(nameof(StepTotal), typeof(int), typeof(SimulatorHeaderView), 1, propertyChanged: (b, o, n) => ((SimulatorHeaderView)b).ShowStep());

    public int StepTotal
    {
        get => (int)GetValue(StepTotalProperty);
        set => SetValue(StepTotalProperty, value);
    }

    public SimulatorHeaderView()
    {
        InitializeComponent();
        // Change callbacks do not fire for default values, so without this call the label would
        // stay blank until a step value changed.
        ShowStep();
    }

    void ShowStep()
    {
        // stepLbl is null until InitializeComponent has run; this check skips any update that
        // arrives before then.
        if (stepLbl is not null)
            stepLbl.Text = $"{StepNumber} de {StepTotal}";
    }
}
