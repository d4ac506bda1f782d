/*
 * Turns a bound count into a bool for a badge's visibility, in one direction only.
 */
using System;
using System.Globalization;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>
    /// A badge count to its visibility: shown when above zero.
    /// </summary>
    public class BadgeViewVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, values IsNumericType rejects, and zero or negative counts give false; a count
            // of 3 becomes 3.0 and gives true.
            return value != null && value.IsNumericType() && System.Convert.ToDouble(value, CultureInfo.InvariantCulture) > 0d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
