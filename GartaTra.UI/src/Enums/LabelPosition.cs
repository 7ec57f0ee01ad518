/*
 * Whether a label sits after or before the thing it labels. After is the zero value, so it is what
 * an unset field holds.
 */
namespace GartaTra.UI.Enums
{
    public enum LabelPosition
    {
        After,
        Before
    }
}
