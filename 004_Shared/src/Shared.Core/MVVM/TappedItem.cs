using Syncfusion.ListView.XForms;

namespace Shared.Core.MVVM
{
    internal static class TappedItem
    {
        /// <summary>
        /// The item of a tap: the record of an SfListView tap, or the item itself (gesture CommandParameter).
        /// </summary>
        public static T Get<T>(object parameter)
        {
            if (parameter is ItemTappedEventArgs args)
            {
                return args.ItemType == ItemType.Record && args.ItemData is T record ? record : default;
            }

            return parameter is T item ? item : default;
        }
    }
}
