// Stands in for SkiaSharp.Views.Maui.Controls.SKCanvasView: a view whose content a handler of
// PaintSurface (or an override of OnPaintSurface) draws on a Skia canvas. With no screen there is
// no surface, so InvalidateSurface asks for no paint and the view draws nothing.
namespace SkiaSharp.Views.Maui.Controls;

public class SKCanvasView : View
{
    public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

    public void InvalidateSurface()
    {
    }

    protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e) => PaintSurface?.Invoke(this, e);
}
