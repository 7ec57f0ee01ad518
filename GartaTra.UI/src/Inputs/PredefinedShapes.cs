using Microsoft.Maui.Controls.Shapes;

namespace GartaTra.UI.Inputs;

/// <summary>
/// Shapes for the checked mark of inputs.
/// </summary>
public static class PredefinedShapes
{
    /// <summary>
    /// A filled circle 10 units across.
    /// </summary>
    public static Geometry Dot => new EllipseGeometry(new Point(5, 5), 5, 5);
}
