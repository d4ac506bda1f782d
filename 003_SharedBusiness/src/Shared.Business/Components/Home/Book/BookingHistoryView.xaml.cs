/*
 * Loads the stored address history into a list bound to this view, and hands a tapped entry to the
 * booking view model. The constructor binds the view to itself and reads the history once through
 * AddressHistoryDao. Both bound properties raise change notices through the Xamarin base class and
 * through this class's own PropertyChanged event. A tap goes through several filters before it
 * reaches UpdateRecentAddress on the view model that was passed in at construction.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Syncfusion.ListView.XForms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingHistoryView : Grid, INotifyPropertyChanged
    {
        private readonly BookingFragmentViewModel _viewModel;
        
        private List<AddressHistory> _addHistoryList;
        
        public List<AddressHistory> AddHistoryList
        {
            get => _addHistoryList;
            set
            {
                _addHistoryList = value;
                OnPropertyChanged();
            }
        }
        
        private bool _isHaveHitory;

        public bool IsHaveHitory
        {
            get => _isHaveHitory;
            set
            {
                _isHaveHitory = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The view binds to its own properties. The history is read only here, so entries saved
        /// later appear only in a new instance of the view.
        /// </summary>
        public BookingHistoryView(BookingFragmentViewModel viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();
            BindingContext = this;
            GetAddressHistoryList();
        }

        private void GetAddressHistoryList()
        {
            // A null result from the DAO becomes an empty list, so the Count check never meets
            // null. IsHaveHitory is then false, which the bindings can use when there is no
            // history.
            AddHistoryList = AddressHistoryDao.GetAddressHistory() ?? new List<AddressHistory>(1);
            IsHaveHitory = AddHistoryList.Count > 0;
        }

        private void ListRouteTapCommand(object sender, ItemTappedEventArgs args)
        {
            // Taps on list items that are not data records are ignored, as are records with no
            // data.
            if(args.ItemType != ItemType.Record || args.ItemData is null) return;
            
            AddressHistory addressHistory = args.ItemData?.CastObject<AddressHistory>();

            if (addressHistory == null) return;

            // Entries whose coordinates Utils.IsOrigin reports as the origin never reach the view
            // model.
            if (Utils.IsOrigin((double)addressHistory.AddressLatitude,
                (double)addressHistory.AddressLongitude)) return;

            _viewModel.UpdateRecentAddress(addressHistory);
        }

        /// <summary>
        /// The new keyword hides the PropertyChanged inherited from the Xamarin base.
        /// OnPropertyChanged raises both events, so listeners on either one see every change.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
