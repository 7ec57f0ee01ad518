// Stands in for ZXing.Net.Maui.BarcodeFormat: the barcode symbologies the app asks for.
namespace ZXing.Net.Maui;

public enum BarcodeFormat
{
    Code128
}
