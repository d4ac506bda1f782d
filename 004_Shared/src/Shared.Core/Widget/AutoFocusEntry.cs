/*
 * Lets a binding move keyboard focus. Setting IsRequestFocus to true focuses the entry and selects
 * its text, and setting it to false unfocuses it.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class AutoFocusEntry : JEntry
    {
        /// <summary>
        /// The callback runs only when the value changes, so a binding must set the property back
        /// to false before another true can refocus the entry.
        /// </summary>
        public static readonly BindableProperty IsRequestFocusProperty = BindableProperty.Create(nameof(IsRequestFocus), typeof(bool), typeof(AutoFocusEntry), false, BindingMode.OneWay, null, OnRequestFocusPropertyChanged);
        public bool IsRequestFocus
        {
            get { return (bool)GetValue(IsRequestFocusProperty); }
            set { SetValue(IsRequestFocusProperty, value); }
        }

        public AutoFocusEntry()
        {
        }

        private static void OnRequestFocusPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var entry = bindable as AutoFocusEntry;
            if (entry == null)
            {
                return;
            }

            bool boolean = (bool)newValue;

            if (boolean)
            {
                entry.Focus();
                if (!string.IsNullOrWhiteSpace(entry.Text))
                {
                    entry.SelectionLength = entry.Text.Length;
                }
            }
            else
            {
                entry.Unfocus();
            }
        }
    }
}
