using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Converters
{
    /// <summary>
    /// Shows a decimal amount as entry text and reads the typed text back as a decimal.
    /// </summary>
    public class TextToDecimalConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Zero shows an empty field, so the user types the amount without deleting a 0 first.
            if (value is decimal amount)
                return amount == 0 ? string.Empty : amount.ToString(culture);

            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Empty or unreadable text counts as 0.
            return decimal.TryParse(value as string, NumberStyles.Number, culture, out var amount) ? amount : 0m;
        }
    }
}
