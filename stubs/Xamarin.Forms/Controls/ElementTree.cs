// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System.Collections.Generic;

namespace Xamarin.Forms
{
    // How the controls here hang their parts (spans, cells, swipe items, ...) into the element tree,
    // so that the parts get the BindingContext of their owner.
    internal static class ElementTree
    {
        public static void Adopt(Element parent, Element oldChild, Element newChild)
        {
            parent.RemoveLogicalChild(oldChild);
            parent.AddLogicalChild(newChild);
        }

        public static IList<T> ChildList<T>(Element parent)
        {
            OwnedList<T> list = null;
            list = new OwnedList<T>(
                (item, index) => parent.AddLogicalChild(item as Element, index + 1 < list.Count ? list[index + 1] as Element : null),
                item => parent.RemoveLogicalChild(item as Element));
            return list;
        }
    }
}
