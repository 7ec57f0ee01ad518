using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Converters
{
    /// <summary>
    /// One-way converter base: subclasses write Convert, and a two-way binding throws on the way
    /// back.
    /// </summary>
    public abstract class BaseConverter : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
