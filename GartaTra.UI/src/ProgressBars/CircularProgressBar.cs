/*
 * Draws a ring-shaped progress indicator with SkiaSharp: a full circle in CircleColor is the
 * track, and an arc in ProgressColor lies over it, starting at the top and sweeping clockwise in
 * proportion to Progress. The three bindable properties feed OnPaintSurface, which builds both
 * paints again on each paint. Only a change to Progress asks for a repaint.
 */
using System;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;
using Color = Microsoft.Maui.Graphics.Color;

namespace GartaTra.UI.ProgressBars;

public class CircularProgressBar : SKCanvasView 
{
    public static readonly BindableProperty CircleColorProperty =
        BindableProperty.Create(
                    propertyName: "CircleColor",
                    returnType: typeof(Color),
                    declaringType: typeof(CircularProgressBar),
                    defaultValue: Color.FromArgb("#FFFFFF"),
                    defaultBindingMode: BindingMode.OneWay);

    public Color CircleColor
    {
        get => (Color)GetValue(CircleColorProperty);
        set => SetValue(CircleColorProperty, value);
    }

    public static readonly BindableProperty ProgressColorProperty =
        BindableProperty.Create(
                    propertyName: "ProgressColor",
                    returnType: typeof(Color),
                    declaringType: typeof(CircularProgressBar),
                    defaultValue: Color.FromArgb("#000000"),
                    defaultBindingMode: BindingMode.OneWay);
    
    public Color ProgressColor
    {
        get => (Color)GetValue(ProgressColorProperty);
        set => SetValue(ProgressColorProperty, value);
    }
    
    /// <summary>
    /// Progress is a fraction where 1 is a full turn, and its change callback invalidates the
    /// surface so the arc is redrawn.
    /// </summary>
    public static readonly BindableProperty ProgressProperty =
        BindableProperty.Create(
                    propertyName: "Progress",
                    returnType: typeof(float),
                    declaringType: typeof(CircularProgressBar),
                    defaultValue: 0.0f,
                    defaultBindingMode: BindingMode.OneWay,
                    propertyChanged: (bindable, oldValue, newValue) =>
                    {
                        ((CircularProgressBar)bindable).InvalidateSurface();
                    });
    
    public float Progress
    {
        get => (float)GetValue(ProgressProperty);
        set => SetValue(ProgressProperty, value);
    }

    protected override void OnPaintSurface(SKPaintSurfaceEventArgs args)
    {
        base.OnPaintSurface(args);

        var canvas = args.Surface.Canvas;
        var info = args.Info;

        canvas.Clear();

        var currentDisplayInfo = DeviceDisplay.MainDisplayInfo;
        // The stroke is six device-independent units scaled by display density, since the canvas
        // is measured in pixels; at density 3 that is 18 pixels.
        var strokeWidth = (float)currentDisplayInfo.Density * 6;
        
        // Skia measures angles clockwise from the positive x axis, so -90 degrees puts the start
        // of the arc at the top.
        const float startingAngle = -90f;
        // For example, Progress 0.25 gives a 90-degree sweep, which is a quarter ring.
        var sweepAngle = 360 * Progress;
        
        using var circlePaint = new SKPaint();
        using var progressPaint = new SKPaint();
        
        circlePaint.Style = SKPaintStyle.Stroke;
        circlePaint.StrokeWidth = strokeWidth;
        circlePaint.Color = CircleColor.ToSKColor();
        progressPaint.Style = SKPaintStyle.Stroke;
        progressPaint.StrokeWidth = strokeWidth;
        progressPaint.Color = ProgressColor.ToSKColor();

        // The stroke width is taken off the smaller side so that the stroke, centred on the
        // radius, stays inside the canvas; a 300x200 canvas with an 18-pixel stroke gives (200 -
        // 18) / 2 = 91.
        var radius = (Math.Min(info.Width, info.Height) - strokeWidth) / 2;
        var centerX = info.Width / 2;
        var centerY = info.Height / 2;
        
        canvas.DrawCircle(centerX, centerY, radius, circlePaint);
        // The arc uses the same bounding square as the circle so it lies exactly on the track, and
        // false draws it without lines to the centre.
        canvas.DrawArc(
            new SKRect(centerX - radius, centerY - radius, centerX + radius, centerY + radius), 
            startingAngle, 
            sweepAngle, 
            false,
            progressPaint);
    }
}
