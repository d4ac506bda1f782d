/*
 * Shows one row per favorite-address slot and, on a tap, sets the booking view model's
 * destination. The constructor binds the view to itself and fills AddHistoryList from the passed
 * histories or, when none are passed, from stored favorites. A tap uses a slot's saved address
 * directly. If the slot has no saved address, or Utils.IsOrigin accepts its coordinates, the tap
 * opens an address search instead.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Syncfusion.ListView.XForms;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Models;
using Shared.Business.Storage.Dao;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Shared.Data.RealmEntity;
using Shared.Business.Storage.Bo;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoriteAddressView : Grid, INotifyPropertyChanged {
        private readonly BookingFragmentViewModel _viewModel;

        /// <summary>
        /// Hides the event inherited from Grid; OnPropertyChanged raises both this event and the
        /// base notification.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        private List<FavoriteAddressModel> _addHistoryList;

        public List<FavoriteAddressModel> AddHistoryList {
            get => _addHistoryList;
            set {
                _addHistoryList = value;
                OnPropertyChanged(nameof(AddHistoryList));
            }
        }

        public FavoriteAddressView(BookingFragmentViewModel viewModel, List<AddressHistory> histories = null) {
            _viewModel = viewModel;
            InitializeComponent();
            // Binding to itself lets the XAML bind straight to AddHistoryList.
            BindingContext = this;
            UpdateList(histories);
        }

        private void UpdateList(List<AddressHistory> histories) {
            // Only a null list falls back to storage; an empty list is kept, so every slot ends up
            // with no address.
            histories ??= AddressHistoryDao.GetFavoriteAddressHistory();

            // Yields one entry per dictionary pair and sets AddressHistory on the dictionary's own
            // model objects, so each call overwrites them. A slot type with no match gets null,
            // and with duplicate types the first history wins.
            AddHistoryList = SearchUtils.AddressTypeNameDic.Select(pair => {
                pair.Value.AddressHistory = histories?.FirstOrDefault(history => history.AddressType == pair.Key);
                return pair.Value;
            }).ToList();
        }

        private void ListRouteTapCommand(object sender, ItemTappedEventArgs args) {
            // Header, footer and group rows are skipped, as are empty items.
            if (args.ItemType != ItemType.Record || args.ItemData == null) {
                return;
            }

            var favHistory = args.ItemData.CastObject<FavoriteAddressModel>();

            if (favHistory == null) {
                return;
            }

            var history = favHistory.AddressHistory;

            if (history == null || Utils.IsOrigin(history.AddressLatitude, history.AddressLongitude)) {
                // The search is seeded with the slot's FavoriteSearch, and the chosen address
                // becomes the destination.
                BookingUtils.SearchToAddress(async address => {
                    _viewModel.UpdateToAddress(address);
                }, favHistory.FavoriteSearch);
                return;
            }

            var tAddress = new BaAddress {
                Name = history.AddressName,
                FormattedAddress = history.FormatAddress,
                Lat = history.AddressLatitude,
                Lng = history.AddressLongitude,
            };

            _viewModel.UpdateToAddress(tAddress);
        }

        protected override void OnPropertyChanged(string propertyName = null) {
            // Calling base keeps Xamarin bindings updated; the invoke then notifies subscribers of
            // the hiding event.
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
