using System;
using System.Globalization;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    /// <summary>
    /// The height of an SfListView holding CountList items of SizeItem in SpanCount columns, plus its padding.
    /// </summary>
    public class SfListViewConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is SfListViewModel model) || model.SpanCount <= 0)
            {
                return -1d;
            }

            var rows = (model.CountList + model.SpanCount - 1) / model.SpanCount;
            return (double)(rows * model.SizeItem + model.Padding);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
