/*
 * Emulates visibility for a toolbar item: whenever IsVisible changes, the item is added to or
 * removed from its parent ContentPage's ToolbarItems.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class BindableToolbarItem : ToolbarItem
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(BindableToolbarItem), true, BindingMode.TwoWay, null, OnIsVisibleChanged);

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        private static void OnIsVisibleChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Changes made before the item has a parent leave every page's list untouched.
            if (!(bindable is BindableToolbarItem item) || item.Parent == null)
            {
                return;
            }

            bool isVisible = (bool)newvalue;
            IList<ToolbarItem> items = ((ContentPage)item.Parent).ToolbarItems;
            // Membership is checked now, but the add or remove runs later on the main thread, and
            // each branch acts only when membership would actually change.
            bool isExist = items.Contains(item);

            if (isVisible && !isExist)
            {
                Device.BeginInvokeOnMainThread(() => items.Add(item));
                return;
            }

            if (!isVisible && isExist)
            {
                Device.BeginInvokeOnMainThread(() => items.Remove(item));
            }
        }

        public BindableToolbarItem()
        {
        }
    }
}
