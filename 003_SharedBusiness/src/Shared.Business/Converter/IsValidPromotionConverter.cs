/*
 * Binding converter that turns a promotion store into a bool telling whether it carries a
 * promotion code.
 */
using System;
using System.Globalization;
using Shared.Business.Storage.Constant;
using Xamarin.Forms;

namespace Shared.Business.Converter
{
    public class IsValidPromotionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var value0 = value as PromotionStore;
            // Null, a value that is not a PromotionStore, or a null or whitespace Code all give
            // false.
            if(value0 != null && !string.IsNullOrWhiteSpace(value0.Code))
            {
                return true;
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
