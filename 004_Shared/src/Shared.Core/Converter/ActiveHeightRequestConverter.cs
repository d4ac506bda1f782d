/*
 * Maps a bound flag to one of two configured heights for a view's HeightRequest, in one direction
 * only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>
    /// A flag to a height: Active when true, InActive otherwise.
    /// </summary>
    public class ActiveHeightRequestConverter : IValueConverter
    {
        public double Active { get; set; }

        public double InActive { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a true bool, including null, gives InActive.
            return value is bool b && b ? Active : InActive;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
