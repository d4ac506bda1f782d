// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Syncfusion.DataSource
{
    /// <summary>How SfListView groups its records: by the first descriptor's KeySelector (or its PropertyName).</summary>
    public class DataSource
    {
        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();
    }

    public class GroupDescriptor
    {
        public string PropertyName { get; set; }

        public Func<object, object> KeySelector { get; set; }

        internal object KeyOf(object item)
        {
            if (KeySelector != null) return KeySelector(item);
            return item?.GetType().GetProperty(PropertyName)?.GetValue(item);
        }
    }

    /// <summary>The BindingContext of a group header row.</summary>
    internal sealed class GroupResult
    {
        public GroupResult(object key)
        {
            Key = key;
        }

        public object Key { get; }

        internal List<object> Items { get; } = new List<object>();
    }
}

namespace Syncfusion.DataSource.Extensions
{
    public static class FunctionalExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }
    }
}

namespace Syncfusion.Data.Extensions
{
    // imported by the project with nothing used from it: the namespace only has to exist
    internal static class NamespaceMarker
    {
    }
}
