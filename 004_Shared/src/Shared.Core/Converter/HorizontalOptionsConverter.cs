/*
 * Maps a bound bool to horizontal layout: true or null gives StartAndExpand, and false gives
 * EndAndExpand.
 */
using Xamarin.Forms;
using System;
using System.Globalization;

namespace Shared.Core.Converter
{
    public class HorizontalOptionsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((value == null))
            {
                return LayoutOptions.StartAndExpand;
            }
            else
            {
                // A non-null value that is not a bool throws InvalidCastException here.
                bool vvalue = ((bool)value);
                return vvalue ? LayoutOptions.StartAndExpand : LayoutOptions.EndAndExpand;
            }
        }
        /// <summary>
        /// Returns null, so only one-way bindings are meaningful.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
