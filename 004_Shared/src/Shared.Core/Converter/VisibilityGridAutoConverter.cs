/*
 * Collapses a grid row or column to zero unless the bound value signals content, in which case it
 * is sized Auto. Non-blank strings, true and positive numbers count as visible; null and every
 * other type collapse.
 */
using System;
using System.Globalization;

using Xamarin.Forms;

using Shared.Core.Utilities;

namespace Shared.Core.Converter
{
    public class VisibilityGridAutoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return new GridLength(0);
            }

            bool isVisible = false;
            if (value is string)
            {
                var isNotEmpty = !string.IsNullOrWhiteSpace(value as string);
                isVisible = isNotEmpty; //collapses on length == 0
            }
            else if (value is bool)
            {
                var boolValue = (bool)value;
                isVisible = boolValue; //must be strict bool value
            }
            else if (value.IsNumericType())
            {
                isVisible = System.Convert.ToDouble(value, CultureInfo.InvariantCulture) > 0d;
            }

            return isVisible ? new GridLength(1, GridUnitType.Auto) : new GridLength(0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
