/*
 * Label contract with a single boolean setting, AutoFit.
 */
namespace GartaTra.UI.Labels
{
    public interface ILabelEltenor
    {
        bool AutoFit { get; set; }
    }
}
