/*
 * Formats a bound amount as money text through Utils.FormatMoney, in one direction only.
 */
using System;
using System.Globalization;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>
    /// An amount to Vietnamese money text, e.g. 50000 -> 50.000 ₫.
    /// </summary>
    public class MoneyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Numbers are read as double with the invariant culture first; other values keep their
            // ToString text unformatted, and null stays null.
            return value != null && value.IsNumericType()
                ? Utils.FormatMoney(System.Convert.ToDouble(value, CultureInfo.InvariantCulture))
                : value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
