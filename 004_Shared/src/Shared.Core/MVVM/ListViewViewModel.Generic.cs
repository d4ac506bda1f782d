/*
 * A page with a list of items. Taps go through a 500 ms gated command, which pulls out the item
 * and calls ItemTappedExecute for subclasses to override.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// A page showing a list; a tap on an item calls ItemTappedExecute.
    /// </summary>
    public class ListViewViewModel<T> : ViewModel
    {
        private ObservableCollection<T> _dataSet;

        public ListViewViewModel()
        {
            // Taps within 500 ms of the last accepted one are ignored.
            ListViewTapCommand = new DelegateCommand<object>(OnListViewTap, 500);
        }

        public ObservableCollection<T> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        [JsonIgnore]
        public DelegateCommand<object> ListViewTapCommand { get; }

        public virtual void ItemTappedExecute(T t)
        {
        }

        private void OnListViewTap(object obj)
        {
            var item = TappedItem.Get<T>(obj);
            // Taps that give no item are dropped, such as SfListView header rows or parameters of
            // another type.
            if (item != null)
            {
                ItemTappedExecute(item);
            }
        }
    }
}
