using System;
using System.Globalization;
using System.Linq;
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Converters
{
    /// <summary>
    /// Multi-binding converter that is true when every bound value equals the first, for example a
    /// tab item and the shell's current item.
    /// </summary>
    public class EqualsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values is null || values.Length < 2)
                return false;

            return values.Skip(1).All(value => Equals(values[0], value));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
