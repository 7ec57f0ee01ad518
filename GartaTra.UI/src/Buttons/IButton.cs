/*
 * Corner radius and shadow settings shared by the icon and text button contracts, which extend
 * this one.
 */
namespace GartaTra.UI.Buttons
{
    public interface IButton
    {
        double CornerRadius { get; set; }

        bool HasShadow { get; set; }
    }
}
