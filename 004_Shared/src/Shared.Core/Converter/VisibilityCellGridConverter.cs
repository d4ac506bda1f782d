/*
 * Produces a grid row or column size from a bound value, so that a cell collapses when its content
 * is absent. A string counts as visible when it has non-whitespace text, and any other non-null
 * value must be a bool. Null, false or blank text gives zero size. When the cell is visible, the
 * converter parameter, read by GetParameter, picks its size.
 */
using System;
using System.Globalization;

using Xamarin.Forms;

namespace Shared.Core.Converter
{
    public class VisibilityCellGridConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return new GridLength(0);
            }

            int desiredWidthOrHeight = GetParameter(parameter);

            GridLength gridLengthToSet;
            // -2 is the sentinel for star sizing. Any other negative, including the -1 fallback,
            // means Auto, and zero or more is an absolute size; e.g. parameter "40.6" gives 41
            // units.
            if (desiredWidthOrHeight == -2)
            {
                gridLengthToSet = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                gridLengthToSet = desiredWidthOrHeight < 0
                    ? new GridLength(1, GridUnitType.Auto)
                    : new GridLength(desiredWidthOrHeight);
            }

            bool isVisible;
            if (value is string)
            {
                var isNotEmpty = !string.IsNullOrWhiteSpace(value as string);
                isVisible = isNotEmpty; //collapses on length == 0
            }
            else
            {
                // Any value that is neither a string nor a bool throws InvalidCastException here.
                isVisible = (bool)value; //strict bool value control, when a property is bound to a bool
            }

            return isVisible ? gridLengthToSet : new GridLength(0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }

        /// <summary>
        /// Accepts a double, an int or numeric text; doubles are rounded to the nearest int, and
        /// anything else, including null, yields -1.
        /// </summary>
        private int GetParameter(object parameter)
        {
            int desiredHeight = -1; // auto by default if parameter fails.
            if (parameter is double)
            {
                double desiredHeightDouble = (double)parameter;
                desiredHeight = (int)Math.Round(desiredHeightDouble);
            }
            else if (parameter is int)
            {
                int desiredHeightInt = (int)parameter;
                desiredHeight = desiredHeightInt;
            }
            else
            {
                try
                {
                    string desiredHeightString = parameter as string;
                    if (desiredHeightString != null)
                    {
                        // double.Parse uses the current thread culture; unparseable text throws,
                        // and the catch falls back to -1.
                        double desiredHeightDouble = double.Parse(desiredHeightString);
                        desiredHeight = (int)Math.Round(desiredHeightDouble);
                    }
                }
                catch (Exception)
                {
                    desiredHeight = -1;
                }
            }
            return desiredHeight;
        }
    }
}
