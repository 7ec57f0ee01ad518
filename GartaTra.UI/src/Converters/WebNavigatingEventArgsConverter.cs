using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Converters
{
    /// <summary>
    /// Hands a command the address a web view is navigating to, taken from its Navigating event.
    /// </summary>
    public class WebNavigatingEventArgsConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as WebNavigatingEventArgs)?.Url;
        }
    }
}
