using System.Runtime.CompilerServices;

namespace GartaTra.UI.Labels;

/// <summary>
/// Label that shows a grey placeholder bar while it is busy and has no text yet, for texts that
/// arrive later from remote config.
/// </summary>
public class SkaletonLoaderLabelEltenor : LabelEltenor
{
    private static readonly Color _skeletonColor = Color.FromArgb("#E8EAEB");

    /// <summary>
    /// True by default, so a label waiting for its text shows the placeholder until the text is set.
    /// </summary>
    public static readonly BindableProperty IsBusyProperty =
        BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(SkaletonLoaderLabelEltenor), true);

    public bool IsBusy
    {
        get => (bool)GetValue(IsBusyProperty);
        set => SetValue(IsBusyProperty, value);
    }

    public SkaletonLoaderLabelEltenor()
    {
        UpdateSkeleton();
    }

    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName == IsBusyProperty.PropertyName || propertyName == TextProperty.PropertyName)
            UpdateSkeleton();
    }

    private void UpdateSkeleton()
    {
        BackgroundColor = IsBusy && string.IsNullOrEmpty(Text) ? _skeletonColor : null;
    }
}
