using System;
using System.Globalization;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>
    /// An expanded state to its glyph: On when true, Off otherwise.
    /// </summary>
    public class SwitchIconConverter : IValueConverter
    {
        public string On { get; set; }

        public string Off { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? On : Off;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
