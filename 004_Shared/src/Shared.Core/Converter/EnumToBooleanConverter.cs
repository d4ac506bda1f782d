/*
 * Converts an enum value to true when its integer value appears in a comma-separated list, for
 * one-way bindings.
 */
using System;
using System.Globalization;
using System.Linq;

using Xamarin.Forms;

using Shared.Core.Log;

namespace Shared.Core.Converter
{
    public class EnumToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Comma-separated integer values, e.g. "1,3": a value of 3 gives true and 2 gives false;
        /// the default empty string matches nothing.
        /// </summary>
        public string EnumToTrue { get; set; } = "";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Logger.Debug("EnumToBooleanConverter value==" + value?.ToString());

            try
            {
                // The unboxing cast to int throws for null or a non-int-backed value, and the
                // catch then returns false.
                string foundValue = EnumToTrue.Split(',')
                    .FirstOrDefault(s => s == ((int) value).ToString());

                Logger.Debug("EnumToBooleanConverter foundValue==" + foundValue);
                return !string.IsNullOrWhiteSpace(foundValue);
            }
            catch (Exception exception)
            {
                Logger.Debug("EnumToBooleanConverter Exception==" + exception.Message);
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
