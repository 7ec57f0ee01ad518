/*
 * Draws a chip with SkiaSharp: a light rounded rectangle with a dark outline, sized from the
 * measured width and line height of Text, with Text centered inside. Sizes are multiplied by the
 * display density so the chip keeps its proportions across screens. Drawing happens only when the
 * canvas raises PaintSurface.
 */
using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;

namespace GartaTra.UI.Legacy;

public class ChipView : ContentView
{
    #region BindableProperties

    public static readonly BindableProperty TextProperty = BindableProperty.Create(
        nameof(Text), typeof(string), typeof(ChipView), string.Empty
    );

    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
        nameof(TextColor), typeof(Color), typeof(ChipView), Color.FromArgb("#ffffff")
    );

    #endregion

    #region Properties

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    #endregion

    #region Constructors

    public ChipView()
    {
        var canvasView = new SKCanvasView();
        // Each repaint builds new paints and geometry from the current Text and TextColor, so
        // nothing is kept between frames.
        canvasView.PaintSurface += OnPaintSurface;
						
        Content = canvasView;
    }

    #endregion

    #region Methods

    private void OnPaintSurface(object sender, SKPaintSurfaceEventArgs e)
    {
        var canvas = e.Surface.Canvas;

        canvas.Clear();

        var fontSize = 0f;

        var density = DeviceDisplay.MainDisplayInfo.Density;
        // The font size scales with density: a density of 2 gives a 28-pixel font.
        fontSize = (float)density * 14;

        var textPaint = new SKPaint
        {
            Color = TextColor.ToSKColor(),
            IsAntialias = true,
            TextAlign = SKTextAlign.Center,
            TextSize = fontSize,
            StrokeWidth = 400
        };

        var textBounds = textPaint.MeasureText(Text);
        var textHeight = textPaint.FontSpacing;

        // The right edge is an absolute coordinate of 24 density units plus the text width, so
        // with density 2 and 100-pixel text the chip spans x 2 to 148. The bottom is 12 units plus
        // one line height.
        var chipBounds = new SKRect(
            1 * (float)density, 
            1 * (float)density,
            12 * (float)density + textBounds + 12 * (float)density, 
            12 * (float)density + textHeight
        );

        var backgroundPaint = new SKPaint
        {
            Color = SKColor.Parse("#E6F3F9"),
            IsAntialias = true,
            Style = SKPaintStyle.Fill
        };

        canvas.DrawRoundRect(chipBounds, 44, 44, backgroundPaint);

        var borderPaint = new SKPaint
        {
            Color = SKColor.Parse("#115A73"),
            IsAntialias = true,
            Style = SKPaintStyle.Stroke,
            StrokeWidth = 1 * (float)density
        };

        canvas.DrawRoundRect(chipBounds, 44, 44, borderPaint);

        var x = chipBounds.MidX;
        // The midpoint is shifted down by a quarter of the line spacing, which puts the baseline
        // below center so the glyphs sit near the middle.
        var y = chipBounds.MidY + textHeight / 2 - textHeight / 4;

        canvas.DrawText(Text, x, y, textPaint);
    }

    #endregion
}
