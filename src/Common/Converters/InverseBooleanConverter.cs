/*
 * Value converter that returns the logical negation of a boolean binding value; casting a null or
 * non-boolean value throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Welronia.Apps.Common.Converters
{
    class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
