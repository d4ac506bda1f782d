/*
 * Returns true only when the bound value equals WaitViewState.Success.
 */
using System;
using System.Globalization;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Core.Converter
{
    public class VisibleWaitViewStateSuccessConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Null or a value of another type fails this unboxing cast, and the catch turns
                // that into false.
                var waitViewState = (WaitViewState)value;

                return waitViewState == WaitViewState.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null, so the binding is effectively one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
