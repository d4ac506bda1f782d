/*
 * Lets the user pick a saved location: slot 0 holds Home, slot 1 holds Work, and up to five
 * favourites follow, with highlight places shown in a separate list. LoadDataFromDao builds both
 * lists from storage in the constructor. Tapping an entry with a usable address hands an
 * AddressHistory to Param.Callback; tapping one without an address opens the add/edit modal
 * instead. The modal's handler keeps DataSet and AddressHistoryDao in step by replacing the tapped
 * entry and storing the new address through InsertFavorite.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Connect;
using Shared.Connect.Model;
using Shared.Data.RealmEntity;
using Syncfusion.DataSource.Extensions;
using Shared.Business.Config;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Search;

namespace Shared.Business.Components.HighlightLocation
{
    /// <summary>
    /// The code that edits and deletes entries reads DataSet by position, so it relies on Home
    /// being at index 0 and Work at index 1.
    /// </summary>
    public class HighlightLocationPageViewModel : ListViewViewModel<AddressHistoryViewModel>
    {
        /// <summary>
        /// The getter is private, so only this class reads it. ItemTappedExecute and
        /// HighLightTapItem use Param without a null check, so it must be set before either runs.
        /// </summary>
        public HighlightLocationPageParams Param { private get; set; }
        public DelegateCommand<AddressHistoryViewModel> DeleteFavouriteCommand { get; set; }
        public DelegateCommand<AddressHistoryViewModel> ItemTappedCommand { get; set; }
        public DelegateCommand<AddressHistoryViewModel> EditFavouriteCommand { get; set; }
        public DelegateCommand AddFavouriteCommand { get; set; }
        public SfListViewViewModel<DashboardHighLight> HighLightPlaces { get; set; }
        public HighlightLocationPageViewModel()
        {
            DataSet = new ObservableCollection<AddressHistoryViewModel>();
            EditFavouriteCommand = new DelegateCommand<AddressHistoryViewModel>(EditFavouriteExecute, 500L);
            AddFavouriteCommand = new DelegateCommand(AddFavouriteExecute, 500L);
            DeleteFavouriteCommand = new DelegateCommand<AddressHistoryViewModel>(DeleteFavouriteExecute, 500L);
            ItemTappedCommand = new DelegateCommand<AddressHistoryViewModel>(ItemTappedExecute, 500L);
            HighLightPlaces = new SfListViewViewModel<DashboardHighLight>(HighLightTapItem, 2000L);
            LoadDataFromDao();
        }

        /// <summary>
        /// An address counts as usable when it has a non-blank FormatAddress and its coordinates
        /// are not at the origin. An empty Home or Work slot fails this test, so tapping it opens
        /// the editor instead of returning a value.
        /// </summary>
        public override void ItemTappedExecute(AddressHistoryViewModel vm)
        {
            if (vm.Model != null && !string.IsNullOrWhiteSpace(vm.Model.FormatAddress) && !Utils.IsOrigin((double)vm.Model.AddressLatitude, (double)vm.Model.AddressLongitude))
            {
                Param.Callback?.Invoke(vm.Model);
                PageMap.Back();
            }
            else
            {
                EditFavouriteExecute(vm);
            }
        }

        /// <summary>
        /// Unlike ItemTappedExecute, this hands the place to the callback without calling
        /// PageMap.Back.
        /// </summary>
        private async void HighLightTapItem(DashboardHighLight itemData)
        {
            // If the place has no address text, its Name is used as FormatAddress so the callback
            // still gets a non-blank address.
            var result = new AddressHistory
            {
                AddressLatitude = itemData.Lat,
                AddressLongitude = itemData.Lng,
                AddressName = itemData.Name,
                FormatAddress = !string.IsNullOrWhiteSpace(itemData.Address) ? itemData.Address : itemData.Name
            };


            Param.Callback?.Invoke(result);


        }

        void EditFavouriteExecute(AddressHistoryViewModel obj)
        {
            // This stays null when there is no model or no longitude, so
            // OpenAddFavouriteLocationModal falls back to the addresses in Param.
            Address address = null;
            if (obj.Model != null && obj.Model.AddressLongitude != 0 && obj.Model.AddressLongitude != 0)
            {
                address = new Address()
                {
                    Lat = obj.Model?.AddressLatitude ?? 0,
                    Lng = obj.Model?.AddressLongitude ?? 0,
                    Name = obj.Model?.AddressName,
                    FormattedAddress = obj.Model?.FormatAddress
                };
            }

            // Captured before the handler runs, because the handler reassigns obj and needs the
            // original slot type.
            var addressType = obj.AddressType;

            OpenAddFavouriteLocationModal(address,(typeAddress, textSearch) =>
            {
                 var entity = new AddressHistory
                {
                    AddressLatitude = typeAddress.Lat,
                    AddressLongitude = typeAddress.Lng,
                    AddressName = typeAddress.Name,
                    FormatAddress = typeAddress.FormattedAddress,
                    AddressType = addressType
                };

               
                // The old record is removed before the new one is inserted, so editing replaces
                // the entry instead of adding a second copy.
                if(obj.Model !=null)
                {
                    AddressHistoryDao.Delete(obj.Model.Id);
                }

                switch (addressType)
                {
                    case AddressHistoryType.Default:
                        break;
                    // An edited favourite is removed and added again at the end, so it moves
                    // behind the other favourites.
                    case AddressHistoryType.Favourite:
                        this.DataSet.Remove(obj);                       
                        obj = new AddressHistoryViewModel(entity);                        
                        this.DataSet.Add(obj);

                        // The entity's Id is set only after its view model has been created.
                        entity.Id = InsertFavorite(typeAddress,FavoriteSearch.None);
                        break;
                    case AddressHistoryType.Home:
                        // Home always lives at index 0, so its slot is swapped in place and the
                        // type is passed so InsertFavorite clears other Home records.
                        this.DataSet.RemoveAt(0);                        
                        obj = new AddressHistoryViewModel(entity)
                        {
                            Text =Resources.Strings.SearchAddressHome
                        };                        
                        this.DataSet.Insert(0, obj);
                        entity.Id = InsertFavorite(typeAddress, FavoriteSearch.Home);
                        break;
                    case AddressHistoryType.Work:
                        // Same in-place swap as Home, at index 1.
                        this.DataSet.RemoveAt(1);                        
                        obj = new AddressHistoryViewModel(entity)
                        {
                            Text =Resources.Strings.SearchAddressWorking
                        };                        
                        this.DataSet.Insert(1, obj);
                        entity.Id = InsertFavorite(typeAddress, FavoriteSearch.Work);
                        break;
                    // For School and Default nothing is inserted and the list is not changed,
                    // although the old record was already deleted above.
                    case AddressHistoryType.School:
                        break;
                    default:
                        break;
                }                
            },addressType);
            
        }

        /// <summary>
        /// A null address makes the modal use Param's CurrentAddress and DefaultAddress. Param is
        /// null-checked here, so this also works when it is unset.
        /// </summary>
        void OpenAddFavouriteLocationModal(Address address,Action<Address,string> handleAddress, AddressHistoryType type)
        {
            AddFavouriteLocationParams param = new AddFavouriteLocationParams
            {
                AddressHistoryType = type,
                CurrentAddress = address ?? Param?.CurrentAddress,
                DefaultAddress = address ?? Param?.DefaultAddress,
                Source = SourceSearch.To,
                FavoriteSearch = FavoriteSearch.None,
                Back = PageMap.Back,
                HandleAddress = handleAddress,
                CustomLocationName = address != null ? address.Name : ""
            };
            PageMap.Next(new AddFavouriteLocationModal(param));
        }

        /// <summary>
        /// An entry without a model has nothing stored, so there is nothing to delete.
        /// </summary>
        void DeleteFavouriteExecute(AddressHistoryViewModel obj)
        {
            if (obj.Model == null)
            {
                return;
            }
            var type = obj.AddressType;
            AddressHistoryDao.Delete(obj.Model.Id);

            // Favourites leave the list, but Home and Work keep their slot and go back to
            // placeholder text, so indexes 0 and 1 stay reserved. With Model set to null, a later
            // tap goes straight to the editor.
            if (type == AddressHistoryType.Favourite)
            {
                DataSet.Remove(obj);
            }
            else if (type == AddressHistoryType.Home)
            {
                obj.Model = null;
                obj.Text = Resources.Strings.SearchAddressHome;
                obj.AddressDisplay = Resources.Strings.SSearchAddressHome;
            }
            else if (type == AddressHistoryType.Work)
            {
                obj.Model = null;
                obj.Text = Resources.Strings.SearchAddressWorking;
                obj.AddressDisplay = Resources.Strings.SSearchAddressWork;
            }

        }

        void AddFavouriteExecute()
        {
            OpenAddFavouriteLocationModal(null,(typeAddress, textSearch) =>
            {
                var entity = new AddressHistory
                {
                    AddressLatitude = typeAddress.Lat,
                    AddressLongitude = typeAddress.Lng,
                    AddressName = typeAddress.Name,
                    FormatAddress = typeAddress.FormattedAddress,
                    AddressType = AddressHistoryType.Favourite
                };

                // Favourites are capped at five. LoadDataFromDao puts the oldest first and new
                // ones are appended at the end, so the first favourite in DataSet is the oldest.
                // For example, with five favourites at indexes 2–6, adding a sixth deletes index 2
                // and appends the new one at the end.
                if (DataSet.Count(viewModel => viewModel?.Model?.AddressType == AddressHistoryType.Favourite) >= 5)
                {
                    // Home and Work entries have other types, so this never evicts them.
                    var item = DataSet.First(viewModel => viewModel?.Model?.AddressType == AddressHistoryType.Favourite);
                    AddressHistoryDao.Delete(item.Model.Id);
                    DataSet.Remove(item);
                }

                DataSet.Add(new AddressHistoryViewModel(entity));
                entity.Id = InsertFavorite(typeAddress, FavoriteSearch.None);
            }, AddressHistoryType.Favourite);
        }

        void LoadDataFromDao()
        {
            var list = AddressHistoryDao.GetAll();
            // Takes the five most recently updated favourites that have an address and non-origin
            // coordinates, then reverses them so the newest ends up last. This matches the order
            // that AddFavouriteExecute appends in.
            DataSet = list?.Where(item => item.AddressType == AddressHistoryType.Favourite).
                Where(c => !string.IsNullOrWhiteSpace(c.FormatAddress)).
                Where(c => !Utils.IsOrigin((double)c.AddressLatitude, (double)c.AddressLongitude)).
                OrderByDescending(c => c.UpdateDate).
                Select(e => new AddressHistoryViewModel(e)
                {
                    Text = e.AddressName
                }).Take(5).Reverse().ToObservableCollection();

            // If the DAO returned null, the chain above produced null, so an empty collection is
            // used before the inserts below.
            DataSet ??= new ObservableCollection<AddressHistoryViewModel>();

            var homeAddress = list?.FirstOrDefault(c =>
                c.AddressType == AddressHistoryType.Home);

            string addressName;
            if (homeAddress == null)
            {
                // A Home entry that is not stored still gets a model, but it has no address, so
                // ItemTappedExecute sends a tap on it to the editor.
                homeAddress = new AddressHistory { AddressType = AddressHistoryType.Home };
                addressName = Resources.Strings.SearchAddAddress;
            }
            else
            {
                // When the GET_BY_ADDRESS_NAME flag is on and the saved name is not blank, the
                // name is shown; otherwise the formatted address is shown.
                addressName = ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME") &&
                                  !string.IsNullOrWhiteSpace(homeAddress.AddressName)
                                      ? homeAddress.AddressName
                                      : homeAddress.FormatAddress;
            }
            // Inserted after the favourites are loaded, at index 0, to push them behind the
            // reserved slots.
            DataSet.Insert(0, new AddressHistoryViewModel(homeAddress)
                {
                    AddressDisplay = addressName,
                    Text = Resources.Strings.SearchAddressHome
                }
            );


            var workingAddress = list?.FirstOrDefault(c => c.AddressType == AddressHistoryType.Work);
            string workingAddressName;
            if (workingAddress == null)
            {
                workingAddress = new AddressHistory { AddressType = AddressHistoryType.Work };
                workingAddressName = Resources.Strings.SearchAddAddress;
            }
            else
            {
                workingAddressName = ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME") &&
                                         !string.IsNullOrWhiteSpace(workingAddress.AddressName)
                                             ? workingAddress.AddressName
                                             : workingAddress.FormatAddress;
            }
            // Index 1 depends on the Home insert above having already run.
            DataSet.Insert(1, new AddressHistoryViewModel(workingAddress)
                {
                    AddressDisplay = workingAddressName,
                    Text = Resources.Strings.SearchAddressWorking
                });

            var listHighLight = HighLightAddressDao.All();

            HighLightPlaces.DataSet = listHighLight?.Select(DashboardHighLight.Map).ToObservableCollection();

            if (!HighLightPlaces.DataSet.Empty())
            {
                // The size is set only when there are highlight places.
                HighLightPlaces.ItemSize = CalcItemSize();
            }
        }

        private double CalcItemSize()
        {
            // Half of the device width minus 30, plus 70. For a width of 360 this gives (360 - 30)
            // / 2 + 70 = 235.
            return (Utils.DeviceWidth - 30) / 2 + 70;
        }

        /// <summary>
        /// Returns the Id of the new record. Home, Work and School first delete every stored record
        /// of their type, so at most one of each exists; favourites are inserted without any
        /// deletion. Any other value writes nothing and returns 0.
        /// </summary>
        int InsertFavorite(Address address, FavoriteSearch type)
        {
            if (type == FavoriteSearch.Home)
            {
                AddressHistoryDao.Delete(AddressHistoryType.Home);
                return AddressHistoryDao.InsertAddress(address, AddressHistoryType.Home);
            }
            else if (type == FavoriteSearch.Work)
            {
                AddressHistoryDao.Delete(AddressHistoryType.Work);
                return AddressHistoryDao.InsertAddress(address, AddressHistoryType.Work);
            }
            else if (type == FavoriteSearch.School)
            {
                AddressHistoryDao.Delete(AddressHistoryType.School);
                return AddressHistoryDao.InsertAddress(address, AddressHistoryType.School);
            }
            else if (type == FavoriteSearch.None)
            {
                return AddressHistoryDao.InsertAddress(address, AddressHistoryType.Favourite);
            }

            return 0;
        }

    }

    /// <summary>
    /// These values are passed in by whoever opens the page. CurrentAddress and DefaultAddress seed
    /// the modal when no address is being edited, and Callback receives the chosen location.
    /// </summary>
    public class HighlightLocationPageParams
    {
        public Address CurrentAddress { get; set; }
        public Address DefaultAddress { get; set; }
        public Action<AddressHistory> Callback { get; set; }
    }
}
