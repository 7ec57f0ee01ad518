// Stands in for ZXing.Net.Maui.Controls.BarcodeGeneratorView: a view that shows Value as a barcode
// of Format. It keeps the value, format and colour; with no screen it draws nothing.
namespace ZXing.Net.Maui.Controls;

public class BarcodeGeneratorView : View
{
    public static readonly BindableProperty FormatProperty = BindableProperty.Create(
        nameof(Format), typeof(BarcodeFormat), typeof(BarcodeGeneratorView), BarcodeFormat.Code128);

    public static readonly BindableProperty ValueProperty = BindableProperty.Create(
        nameof(Value), typeof(string), typeof(BarcodeGeneratorView));

    public static readonly BindableProperty ForegroundColorProperty = BindableProperty.Create(
        nameof(ForegroundColor), typeof(Color), typeof(BarcodeGeneratorView));

    public BarcodeFormat Format
    {
        get => (BarcodeFormat)GetValue(FormatProperty);
        set => SetValue(FormatProperty, value);
    }

    public string Value
    {
        get => (string)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public Color ForegroundColor
    {
        get => (Color)GetValue(ForegroundColorProperty);
        set => SetValue(ForegroundColorProperty, value);
    }
}
