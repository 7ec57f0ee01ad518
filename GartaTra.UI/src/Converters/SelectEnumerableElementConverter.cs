/*
 * Returns the element of a bound sequence at the zero-based index given as converter parameter, or
 * null for an empty or non-object sequence, a non-integer parameter, or an index past the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Microsoft.Maui.Controls;

namespace GartaTra.UI.Converters
{
    internal class SelectEnumerableElementConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || !(value is IEnumerable<object>) || (value as IEnumerable<object>).Count() == 0)
                return null;

            int index = 0;
            bool success = null != parameter && int.TryParse(parameter.ToString(), out index);

            // Parameter "2" on a three-item list returns its third item, while "3" returns null.
            if (null != parameter && success && index < (value as IEnumerable<object>).Count())
                return (value as IEnumerable<object>).ElementAt(index);

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
