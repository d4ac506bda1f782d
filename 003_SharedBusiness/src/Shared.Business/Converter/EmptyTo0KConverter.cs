/*
 * Binding converter that shows a label view model's text, or a formatted zero amount when there is
 * no text.
 */
using System;
using System.Globalization;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Converter
{
    public class EmptyTo0KConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var obj = value as LabelLabelViewModel<string, string, double>;
            // A null value, a value of another type, or blank Text falls through to
            // Utils.FormatMoney(0d); the cast makes Text resolve as LabelViewModel<string, double>
            // declares it.
            if (obj != null && !string.IsNullOrWhiteSpace(((LabelViewModel<string, double>)obj).Text))
            {
                return ((LabelViewModel<string, double>)obj).Text;
            }
            else
            {
                return Utils.FormatMoney(0d);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
