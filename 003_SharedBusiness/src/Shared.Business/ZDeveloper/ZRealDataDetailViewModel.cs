/*
 * Backs the developer inspector: UpdateParam turns any object into rows of name and value, and a
 * tap on a row holding a non-simple value pushes a new ZRealDataDetail for it, so nested objects
 * are browsed level by level. Each ZRealDataItem computes its text once, with a shortened form for
 * display and the full form for search.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;
using Shared.Core.Interface;
using Shared.Core.MVVM;

namespace Shared.Business.ZDeveloper
{
    /// <summary>
    /// Developer view of a live object: one row per property (or dictionary entry, or list element) with its
    /// value, searchable; tapping a row whose value is an object opens that object the same way.
    /// </summary>
    public class ZRealDataDetailViewModel : SearchWaitListViewViewModel<ZRealDataItem>
    {
        public ZRealDataDetailViewModel()
        {
            TappedCommand = new DelegateCommand<ZRealDataItem>(ItemTappedExecute, 500);
        }

        public DelegateCommand<ZRealDataItem> TappedCommand { get; }

        public void UpdateParam(object obj)
        {
            // Rows is lazy; the collection constructor enumerates it here, which is when the
            // property getters run.
            SetSuccess(new ObservableCollection<ZRealDataItem>(Rows(obj)));
        }

        public override async void ItemTappedExecute(ZRealDataItem item)
        {
            // Null and simple values have nothing below them to open.
            if (item?.Value == null || ZRealDataItem.IsSimple(item.Value))
            {
                return;
            }

            await PageMap.Navigation.PushAsync(new ZRealDataDetail(item.Item1, item.Value));
        }

        private static System.Collections.Generic.IEnumerable<ZRealDataItem> Rows(object obj)
        {
            switch (obj)
            {
                case null:
                    return Enumerable.Empty<ZRealDataItem>();
                // Dictionaries come before the IEnumerable case because they are enumerable too;
                // their rows are key and value.
                case IDictionary dictionary:
                    return dictionary.Keys.Cast<object>().Select(key => new ZRealDataItem(key?.ToString(), dictionary[key]));
                // Strings are excluded, otherwise they would break into one row per character;
                // other sequences get one row per element, named by its index.
                case IEnumerable list when !(obj is string):
                    return list.Cast<object>().Select((value, index) => new ZRealDataItem(index.ToString(), value));
                default:
                    return obj.GetType().GetProperties()
                        .Where(property => property.CanRead && property.GetIndexParameters().Length == 0)
                        .Select(property =>
                        {
                            object value;
                            try
                            {
                                value = property.GetValue(obj);
                            }
                            catch (System.Exception e)
                            {
                                value = e.Message;
                            }

                            return new ZRealDataItem(property.Name, value);
                        });
            }
        }
    }

    /// <summary>
    /// One row of ZRealDataDetail: a name (Item1) and its value as text (Item2, an object's JSON shortened); the
    /// search looks through the whole text.
    /// </summary>
    public class ZRealDataItem : ITextSearched
    {
        private readonly string _text;

        public ZRealDataItem(string name, object value)
        {
            Item1 = name;
            Value = value;
            _text = value == null ? "null" : IsSimple(value) ? value.ToString() : Describe(value);
            // Only non-simple text is cut: a 250-character JSON shows its first 100 characters
            // plus an ellipsis, while a long string stays whole.
            Item2 = _text.Length > 100 && !IsSimple(value) ? _text.Substring(0, 100) + "…" : _text;
        }

        public string Item1 { get; }

        public string Item2 { get; }

        public object Value { get; }

        /// <summary>
        /// Search uses the full lowercased text, so matches beyond the display cut still count.
        /// </summary>
        public string TextSearched => $"{Item1} {_text}".ToLower();

        public static bool IsSimple(object value)
        {
            var type = value.GetType();
            // decimal and DateTime are listed apart because they are not primitive types; value
            // must not be null.
            return type.IsPrimitive || type.IsEnum || value is string || value is decimal || value is System.DateTime;
        }

        private static string Describe(object value)
        {
            try
            {
                return JsonConvert.SerializeObject(value);
            }
            catch (System.Exception)
            {
                // When serialization throws, as on a reference loop, the type name stands in.
                return value.GetType().Name;
            }
        }
    }
}
