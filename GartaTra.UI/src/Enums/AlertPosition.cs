/*
 * Three placements for an alert. A field of this type that is never set reads as Top, the zero
 * value.
 */
namespace GartaTra.UI.Enums
{
    public enum AlertPosition
    {
        Top,
        Center,
        Bottom
    }
}
