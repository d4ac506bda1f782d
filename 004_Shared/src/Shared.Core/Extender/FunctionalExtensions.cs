/*
 * Builds an ObservableCollection copy of a sequence, ready for binding.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Shared.Core.Extender
{
    public static class FunctionalExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(IEnumerable<T> source)
        {
            // Null gives an empty collection rather than throwing.
            return source == null ? new ObservableCollection<T>() : new ObservableCollection<T>(source);
        }
    }
}
