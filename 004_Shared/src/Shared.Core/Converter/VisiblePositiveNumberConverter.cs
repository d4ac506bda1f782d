/*
 * Gives true for a bound number above zero, so a view shows only then; one direction only.
 */
using System;
using System.Globalization;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>
    /// True when the number is above zero.
    /// </summary>
    public class VisiblePositiveNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, non-numeric values, zero and negatives give false; for example 0 or -1 hides
            // and 0.5 shows.
            return value != null && value.IsNumericType() && System.Convert.ToDouble(value, CultureInfo.InvariantCulture) > 0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
