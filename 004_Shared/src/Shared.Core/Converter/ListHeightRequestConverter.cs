using System;
using System.Globalization;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>
    /// An item count to the height of a grid of ItemSpan columns with rows of RowHeight.
    /// </summary>
    public class ListHeightRequestConverter : IValueConverter
    {
        public int ItemSpan { get; set; } = 1;

        public int RowHeight { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var count = value is int n ? n : 0;
            return (double)((count + ItemSpan - 1) / ItemSpan * RowHeight);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
