/*
 * Chooses black or white, depending on whether the red, green and blue channels sum to at least
 * 1.8.
 */
namespace GartaTra.UI.Helpers;
public static class ColorExtensions
{
    public static Color ToSurfaceColor(this Color color)
    {
        if(color.Red + color.Green + color.Blue >= 1.8)
        {
            return Colors.Black;
        }
        return Colors.White;
    }
}
