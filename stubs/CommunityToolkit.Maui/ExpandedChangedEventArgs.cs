// Stands in for CommunityToolkit.Maui.Core.ExpandedChangedEventArgs: what Expander.ExpandedChanged carries.
namespace CommunityToolkit.Maui.Core;

public class ExpandedChangedEventArgs : EventArgs
{
    public ExpandedChangedEventArgs(bool isExpanded) => IsExpanded = isExpanded;

    public bool IsExpanded { get; }
}
