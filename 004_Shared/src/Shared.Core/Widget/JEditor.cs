/*
 * An Editor that re-measures itself on every text change, so its layout can grow or shrink with
 * the content, and that lets a binding move keyboard focus through the IsRequestFocus property.
 */
using Xamarin.Forms;
namespace Shared.Core.Widget
{
    public class JEditor : Editor
    {
        public static readonly BindableProperty IsRequestFocusProperty =
            BindableProperty.Create(nameof(IsRequestFocus), typeof(bool), typeof(AutoFocusEntry), false,
                BindingMode.OneWay, null, OnRequestFocusPropertyChanged);

        public bool IsRequestFocus
        {
            get => (bool)GetValue(IsRequestFocusProperty);
            set => SetValue(IsRequestFocusProperty, value);
        }

        public JEditor()
        {
            TextChanged += (sender, e) => { InvalidateMeasure(); };
        }

        /// <summary>
        /// Runs only when the value changes: true calls Focus and false calls Unfocus, while a
        /// bindable that isn't an Editor is ignored.
        /// </summary>
        static void OnRequestFocusPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var autoFocus = bindable as Editor;
            if (autoFocus == null) return;

            var isRequestFocus = (bool)newValue;
            if (isRequestFocus)
                autoFocus.Focus();
            else
                autoFocus.Unfocus();
        }
    }
}
