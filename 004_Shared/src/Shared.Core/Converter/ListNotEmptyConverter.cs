/*
 * Gives whether a bound collection has items as a bool, in one direction only.
 */
using System;
using System.Globalization;
using System.Collections;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>
    /// True when the list has at least one item.
    /// </summary>
    public class ListNotEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Moves the enumerator one step instead of counting; null or a non-enumerable value
            // gives false.
            return value is IEnumerable list && list.GetEnumerator().MoveNext();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
