/*
 * Loads the markup, then exposes its inner entry control through the Entry property.
 */
using Color = Microsoft.Maui.Graphics.Color;

namespace GartaTra.UI.Entries;

public partial class PasswordEntryEltenor : BasePasswordEntryEltenor {
    public PasswordEntryEltenor() {
        InitializeComponent();
        Entry = entry;
    }
}
