using System;
using System.Globalization;

namespace GartaTra.UI.Converters
{
    /// <summary>
    /// Converter of date time to date time in spannish.
    /// </summary>
    public class CultureConverter : BaseConverter
    {
        /// <summary>
        /// Convert method to convert to date in spannish.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture of the date.</param>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Formatting always uses es-MX regardless of the culture passed by the binding engine.
            var spanishCulture = new CultureInfo("es-MX");
            if ((parameter as string) != null)
            {
                switch (parameter)
                {
                    case "date" when value is DateTime:
                        return ((DateTime)value).ToString("dd MMMM yyyy", spanishCulture);
                    case "currency" when value is decimal:
                        return ((decimal)value).ToString("C", spanishCulture);
                    // A currency request with a non-decimal value falls through to the double
                    // check below.
                    case "currency":
                        break;
                    default:
                        // Any parameter other than "date" or "currency", or "date" with a
                        // non-DateTime value, throws.
                        throw new ArgumentException("Not Culture Target value", "value");
                }

                if (value is double val)
                {
                    return val.ToString("C", spanishCulture);
                }
            }

            // Reached with a null or non-string parameter, or "currency" with a value that is
            // neither decimal nor double.
            throw new ArgumentException("Not Culture Target value", "value");
        }
    }
}
