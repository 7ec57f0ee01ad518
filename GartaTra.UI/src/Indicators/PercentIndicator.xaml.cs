/*
 * Splits a bordered bar into two labelled segments whose heights and percentage texts follow
 * MaxPercentValue.
 */
using System.Runtime.CompilerServices;

namespace GartaTra.UI.Indicators;

public partial class PercentIndicator: Grid
{
    /// <summary>
    /// The default of -1 is outside the 0 to 100 range. The labels are only laid out once a value
    /// is set.
    /// </summary>
    public static readonly BindableProperty MaxPercentValueProperty =
        BindableProperty.Create(nameof(MaxPercentValue), typeof(double), typeof(PercentIndicator), -1d);

    public double MaxPercentValue
    {
        get => (double)GetValue(MaxPercentValueProperty);
        set => SetValue(MaxPercentValueProperty, value);
    }

    public PercentIndicator()
	{
        InitializeComponent();
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName == MaxPercentValueProperty.PropertyName)
        {
            // With a border height of 200 and a MaxPercentValue of 30, the max label gets 60 and
            // shows 30%, and the min label gets 140 and shows 70%.
            labelMaxPercent.HeightRequest = border.HeightRequest * (MaxPercentValue / 100);
            labelMinPercent.HeightRequest = border.HeightRequest - labelMaxPercent.HeightRequest;
            labelMaxPercent.Text = $"{MaxPercentValue}%";
            labelMinPercent.Text = $"{100 - MaxPercentValue}%";
        }
    }
}
