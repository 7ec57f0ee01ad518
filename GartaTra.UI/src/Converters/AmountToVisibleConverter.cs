using System;
using Microsoft.Maui.Controls;
using System.Globalization;

namespace GartaTra.UI.Converters
{
    /// <summary>
    /// Used to define if a value is upper than 0.
    /// </summary>
    public class AmountToVisibleConverter : IValueConverter
    {
        /// <summary>
        /// Method that define if amount is bible or not to show.
        /// </summary>
        /// <param name="value">Amount value.</param>
        /// <param name="targetType">Target type value.</param>
        /// <param name="parameter">Parameter value.</param>
        /// <param name="culture">Culture info formar.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool output = false;
            // Only a boxed decimal is tested; an int, double or null amount always yields false,
            // so the element stays hidden.
            if (value is decimal val)
            {
                // Zero and negative amounts both count as not visible.
                output = val > 0;
            }

            return output;
        }
        /// <summary>
        /// Convert back method.
        /// </summary>
        /// <param name="value">Amount value.</param>
        /// <param name="targetType">Target type value.</param>
        /// <param name="parameter">Parameter value.</param>
        /// <param name="culture">Culture info formar.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; a two-way binding would throw here.
            throw new NotImplementedException();
        }
    }
}
