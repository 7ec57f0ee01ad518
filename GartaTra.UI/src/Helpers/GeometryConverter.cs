/*
 * Parses SVG-style path markup into a Geometry, using one shared invariant-culture
 * PathGeometryConverter.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace GartaTra.UI.Helpers;

public static class GeometryConverter
{
	public static Geometry FromPath(string path)
		=> (Geometry)PathGeometryConverter.ConvertFromInvariantString(path);

	static PathGeometryConverter PathGeometryConverter { get; } = new();
}
