/*
 * A list placed inside a page, holding its items, size and visibility. Taps go through TapCommand,
 * whose interval is given in the constructor. TappedItem pulls the item from the tap, and it is
 * then handed to the action passed in.
 */
using System;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// An SfListView inside a page: its items, item and list size, and the action run for a tapped item.
    /// </summary>
    public class SfListViewViewModel<T> : BindableBase
    {
        private readonly Action<T> _itemTapped;
        private ObservableCollection<T> _dataSet;
        private double _itemSize;
        private bool _isVisible = true;
        /// <summary>
        /// -1 means no size request, so the layout decides the list's size.
        /// </summary>
        private double _heightRequest = -1;
        private double _widthRequest = -1;

        public SfListViewViewModel(Action<T> itemTapped, long timeout = 500)
        {
            _itemTapped = itemTapped;
            // Taps within this many milliseconds of the last accepted one are ignored; 0 would
            // turn the gate off.
            TapCommand = new DelegateCommand<object>(OnTap, timeout);
        }

        public ObservableCollection<T> DataSet
        {
            get => _dataSet;
            set => SetProperty(ref _dataSet, value);
        }

        public double ItemSize
        {
            get => _itemSize;
            set => SetProperty(ref _itemSize, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public double HeightRequest
        {
            get => _heightRequest;
            set => SetProperty(ref _heightRequest, value);
        }

        public double WidthRequest
        {
            get => _widthRequest;
            set => SetProperty(ref _widthRequest, value);
        }

        [JsonIgnore]
        public DelegateCommand<object> TapCommand { get; }

        private void OnTap(object obj)
        {
            var item = TappedItem.Get<T>(obj);
            // A tap that gives no item, such as a header row, does not call the action.
            if (item != null)
            {
                _itemTapped?.Invoke(item);
            }
        }
    }
}
