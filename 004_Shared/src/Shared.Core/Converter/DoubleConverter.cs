/*
 * Formats a bound number as display text through Utils.FormatNumber, in one direction only.
 */
using System;
using System.Globalization;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>
    /// A number to text with thousands separators, e.g. 1500000 -> 1.500.000.
    /// </summary>
    public class DoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Numbers are read as double with the invariant culture before formatting; any other
            // value falls back to its ToString text, and null stays null.
            return value != null && value.IsNumericType()
                ? Utils.FormatNumber(System.Convert.ToDouble(value, CultureInfo.InvariantCulture))
                : value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
