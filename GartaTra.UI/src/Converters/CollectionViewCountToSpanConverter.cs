using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;

namespace GartaTra.UI.Converters;

/// <summary>
/// Converter for visibility.
/// </summary>
public class CollectionViewCountToSpanConverter : Microsoft.Maui.Controls.IValueConverter
{
    /// <summary>
    /// Convert method.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">The target type.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns>The forwarded object.</returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Default of one column covers a non-int value, an unparsable parameter, or a parameter of
        // zero or below.
        int spanValue = 1;
        try
        {
            if (value is int valueCount)
            {
                // The parameter sets the column count for a non-empty list; a null parameter
                // throws here and is caught below, leaving one column.
                if (int.TryParse(parameter.ToString(), out int columns) && columns > 0)
                {
                    // An empty list always gets one column, so a placeholder spans the full width;
                    // for example count 5 with parameter "2" gives 2.
                    spanValue = valueCount == 0 ? 1 : columns;
                }
            }
        }
        catch (Exception ex)
        {
            // Failures are reported rather than rethrown so layout still gets the default span of
            // 1.
            Microsoft.Maui.Controls.DependencyService.Get<IFirebaseCrashReporting>()?.Report(ex);
        }

        return spanValue;
    }

    /// <summary>
    /// Convert back method.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="targetType">The target type.</param>
    /// <param name="parameter">The parameter.</param>
    /// <param name="culture">The culture.</param>
    /// <returns>The forwarded object.</returns>
    /// <exception cref="NotImplementedException">Method not implemented.</exception>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
