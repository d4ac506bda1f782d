/*
 * Maps a bound flag to one of two configured colours, and a colour back to a flag.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>
    /// A flag to a colour: Active when true, InActive otherwise.
    /// </summary>
    public class ActiveColorConverter : IValueConverter
    {
        public Color Active { get; set; }

        public Color InActive { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, non-bool values and false all give InActive.
            return value is bool b && b ? Active : InActive;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a Color equal to Active reads back true; when both colours are equal, either
            // one reads back true.
            return value is Color color && color == Active;
        }
    }
}
