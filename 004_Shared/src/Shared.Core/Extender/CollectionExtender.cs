using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Shared.Core.Extender
{
    public static class CollectionExtender
    {
        /// <summary>
        /// True when the collection is null or has no item.
        /// </summary>
        public static bool Empty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        /// <summary>
        /// The value of the key, or default when the key is absent.
        /// </summary>
        public static TValue TryGet<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary != null && key != null && dictionary.TryGetValue(key, out var value) ? value : default;
        }

        /// <summary>
        /// Adds the key or replaces its value.
        /// </summary>
        public static void Set<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }

        public static void Put<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }

        /// <summary>
        /// Runs the action on each item.
        /// </summary>
        public static void ForEach<T>(this ObservableCollection<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }
    }
}
