using CommunityToolkit.Mvvm.ComponentModel;

namespace GartaTra.QuasaNex.ViewModels.Base;

/// <summary>
/// What every view model shows: a title and whether it is busy.
/// </summary>
public partial class BaseViewModel : ObservableObject
{
    /// <summary>
    /// Depth of the shell's navigation stack where the current flow began; 0 until a page sets it.
    /// </summary>
    public static int IndexIntoStack { get; set; }

    [ObservableProperty] private string _title = string.Empty;

    [ObservableProperty] private bool _isBusy;
}
