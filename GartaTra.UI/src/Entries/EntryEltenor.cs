
/*
 * Builds the whole text field in the constructor by binding an inner EntryPlainerEltenor to this
 * control's own properties, so callers set values here and the inner entry follows. The entry
 * takes the star column of a three-column grid between the leading and trailing icons. The grid is
 * wrapped by CreateFrame, and the title, frame and helper are stacked vertically. The helper label
 * from CreateHelper is passed to SetHelperLabel.
 */
namespace GartaTra.UI.Entries;

/// <summary>
/// Framed text field: title, then the entry between its leading and trailing icons, then the
/// helper line.
/// </summary>
public class EntryEltenor : BaseEntryEltenor
{
    public EntryEltenor()
    {
        // Every binding names source: this, so it reads this control's properties whatever the
        // BindingContext is.
        var entry = new EntryPlainerEltenor { VerticalOptions = LayoutOptions.Center };
        entry.SetBinding(Entry.PlaceholderProperty, new Binding(nameof(Placeholder), source: this));
        entry.SetBinding(Entry.PlaceholderColorProperty, new Binding(nameof(PlaceholderColor), source: this));
        entry.SetBinding(Entry.TextColorProperty, new Binding(nameof(TextColor), source: this));
        entry.SetBinding(Entry.FontFamilyProperty, new Binding(nameof(FontFamily), source: this));
        entry.SetBinding(Entry.FontSizeProperty, new Binding(nameof(FontSize), source: this));
        entry.SetBinding(InputView.KeyboardProperty, new Binding(nameof(EntryKeyboard), source: this));
        entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(nameof(IsReadOnly), source: this));
        entry.SetBinding(Entry.ReturnTypeProperty, new Binding(nameof(ReturnType), source: this));
        entry.SetBinding(EntryPlainerEltenor.IsOnlyDigitsProperty, new Binding(nameof(IsOnlyDigits), source: this));

        // Each icon takes its source, colour and tap command from this control's properties by
        // name; visibility is bound separately, so each icon can be hidden on its own.
        var leading = CreateIcon(this, nameof(LeadingIconSource), nameof(LeadingIconColor), nameof(LeadingIconTappedCommand));
        leading.SetBinding(IsVisibleProperty, new Binding(nameof(IsLeadingIconVisible), source: this));
        var trailing = CreateIcon(this, nameof(TrailingIconSource), nameof(TrailingIconColor), nameof(TrailingIconTappedCommand));
        trailing.SetBinding(IsVisibleProperty, new Binding(nameof(IsTrailingIconVisible), source: this));

        // The two Auto columns size to the icons and the Star column gives the entry the width
        // that is left.
        var row = new Grid
        {
            ColumnSpacing = 8,
            ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) }
        };
        row.Add(leading, 0, 0);
        row.Add(entry, 1, 0);
        row.Add(trailing, 2, 0);

        var frame = CreateFrame(this, row, nameof(BackgroundEntryColor));

        var helper = CreateHelper(this, out var helperLabel);
        SetHelperLabel(helperLabel);

        Content = new VerticalStackLayout { Spacing = 4, Children = { CreateTitle(this), frame, helper } };
    }
}
