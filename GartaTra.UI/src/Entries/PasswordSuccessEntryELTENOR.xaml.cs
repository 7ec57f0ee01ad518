/*
 * Loads the markup, exposes its inner entry through Entry, and shows the success icon only while
 * that entry holds text, rechecking on each Text change.
 */
using System.Runtime.CompilerServices;
using Color = Microsoft.Maui.Graphics.Color;

namespace GartaTra.UI.Entries;

public partial class PasswordSuccessEntryEltenor {
    public PasswordSuccessEntryEltenor() {
        InitializeComponent();
        Entry = entry;
    }

    protected override void OnEntryPropertyChanged([CallerMemberName] string propertyName = null!)
    {
        base.OnEntryPropertyChanged(propertyName);
        if ((propertyName == TextProperty.PropertyName) && (successIcon is not null) && (entry is not null)) {
            // Null Text makes the lifted comparison false, so the icon hides just as it does for
            // empty text.
            successIcon.IsVisible = entry.Text?.Length > 0;
        }
    }
}
