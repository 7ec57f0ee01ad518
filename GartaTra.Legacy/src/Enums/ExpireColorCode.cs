/*
 * Three color levels, Green, Yellow and Red, named for an expiry state.
 */
namespace GartaTra.Legacy.Enums
{
    public enum ExpireColorCode
    {
        Green,
        Yellow,
        Red
    }

}
