using System;
using System.Globalization;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>
    /// A check state to its box glyph: checked or empty square.
    /// </summary>
    public class IconCheckSquareConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? FontAwesomeKey.CheckSquare : FontAwesomeKey.Square;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
