/*
 * Drives a paged list inside a waiting layout. Pull to refresh and the error view's retry both go
 * through RefreshRequest, and load-more goes through LoadMoreItemsRequest. Subclasses override
 * those to fetch data, then report back with SetSuccess or SetDataSuccess for the first page,
 * LoadMoreSuccess for later pages, and SetAvailableItem with the fetched count. AvailableItem and
 * IsLoadingMore together gate LoadMoreItemsCommand.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// A paged list in a WaitLayout: pull to refresh (RefreshRequest), load more while the last page was full
    /// (LoadMoreItemsRequest, GetPageSize) and item taps (ItemTappedExecute).
    /// </summary>
    public class WaitListViewViewModel<T> : WaitViewViewModel
    {
        private ObservableCollection<T> _dataSet;
        private bool _isRefreshing;
        private bool _isLoadingMore;
        private bool _availableItem;

        public WaitListViewViewModel()
        {
            RefreshCommand = new DelegateCommand(RefreshExecuteMethod, 500);
            // Load-more gets a can-execute check instead of a timeout: CanLoadMoreItems refuses
            // while a load is running or when the last page came back short.
            LoadMoreItemsCommand = new DelegateCommand<object>(LoadMoreItemsExecute, CanLoadMoreItems);
            ListViewTapCommand = new DelegateCommand<object>(OnListViewTap, 500);
        }

        public ObservableCollection<T> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public bool IsLoadingMore
        {
            get => _isLoadingMore;
            set => SetProperty(ref _isLoadingMore, value);
        }

        /// <summary>
        /// Whether the server may have more items (the last page was full).
        /// </summary>
        public bool AvailableItem
        {
            get => _availableItem;
            set => SetProperty(ref _availableItem, value);
        }

        [JsonIgnore]
        public DelegateCommand RefreshCommand { get; }

        [JsonIgnore]
        public DelegateCommand<object> LoadMoreItemsCommand { get; }

        [JsonIgnore]
        public DelegateCommand<object> ListViewTapCommand { get; }

        protected virtual int GetPageSize()
        {
            return 10;
        }

        /// <summary>
        /// Loads the list again (retry on the error view, pull to refresh); by default as the page loaded it (OnCreateView).
        /// </summary>
        protected virtual Task RefreshRequest()
        {
            // The default just reruns OnCreateView synchronously and returns a finished task.
            OnCreateView();
            return Task.CompletedTask;
        }

        protected virtual Task LoadMoreItemsRequest(object obj)
        {
            return Task.CompletedTask;
        }

        public virtual void ItemTappedExecute(T t)
        {
        }

        protected override async void RetryErrorExecute()
        {
            // Switching to Wait first replaces the error view with the waiting view before the
            // reload begins.
            SetWaiting();
            await RefreshRequest();
        }

        protected async void RefreshExecuteMethod()
        {
            // IsRefreshing stays true for the whole awaited request and is cleared afterwards,
            // even if the request already called RefreshComplete.
            IsRefreshing = true;
            await RefreshRequest();
            IsRefreshing = false;
        }

        private bool CanLoadMoreItems(object obj)
        {
            return AvailableItem && !IsLoadingMore;
        }

        private async void LoadMoreItemsExecute(object obj)
        {
            IsLoadingMore = true;
            await LoadMoreItemsRequest(obj);
            IsLoadingMore = false;
        }

        private void OnListViewTap(object obj)
        {
            // ItemTappedExecute runs only when TappedItem.Get yields a non-null item.
            var item = TappedItem.Get<T>(obj);
            if (item != null)
            {
                ItemTappedExecute(item);
            }
        }

        public void RefreshComplete()
        {
            IsRefreshing = false;
        }

        public void LoadMoreAndRefreshComplete()
        {
            IsRefreshing = false;
            IsLoadingMore = false;
        }

        public void SetAvailableItem(int? count)
        {
            // A missing count counts as 0. With the default page size of 10, a count of 10 gives
            // true, 7 gives false and null gives false.
            AvailableItem = (count ?? 0) >= GetPageSize();
        }

        /// <summary>
        /// Shows the first page.
        /// </summary>
        public virtual void SetSuccess(ObservableCollection<T> dataSet)
        {
            DataSet = dataSet;
            SetSuccess();
        }

        public void SetDataSuccess(IEnumerable<T> data)
        {
            // The data is copied into a new ObservableCollection; a null sequence makes that
            // constructor throw.
            SetSuccess(new ObservableCollection<T>(data));
        }

        /// <summary>
        /// Appends a further page.
        /// </summary>
        public void LoadMoreSuccess(ObservableCollection<T> data)
        {
            // With no list yet, the page becomes the list as it is. Otherwise each item is
            // appended, raising one collection change per item, and a null page adds nothing.
            // Success is set in every case.
            if (DataSet == null)
            {
                DataSet = data;
            }
            else if (data != null)
            {
                foreach (var item in data)
                {
                    DataSet.Add(item);
                }
            }

            SetSuccess();
        }
    }
}
