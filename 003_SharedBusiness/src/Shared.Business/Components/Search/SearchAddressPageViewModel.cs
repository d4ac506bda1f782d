/*
 * Backs an address search page: it loads saved address history once, shows up to five recent or
 * starred entries plus Home, Work and School slots, and hands any chosen address back through the
 * caller's `SearchAddressPageParams.HandleAddress`. `UpdateParam` sets `Param` and `ViewKind`, and
 * most other paths read both, so it must run before any command or text callback fires. The page
 * has two modes. In the general mode (`FavoriteSearch.None`), a pick is only returned to the
 * caller. In the Home, Work or School mode, `InsertFavorite` also replaces the stored record of
 * that type. Selections come from autocomplete rows, history rows, the map modal or the highlight
 * page, and each ends in `HandleAddress` with the current search text.
 */
using Shared.Business.Base;
using Shared.Business.Components.Search.Google;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Model;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Data.RealmEntity;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Utils = Shared.Core.Utilities.Utils;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;

namespace Shared.Business.Components.Search
{
    public class SearchAddressPageViewModel : BaseViewModel
    {
        /// <summary>
        /// List model for the history rows, rebuilt from `_addressHistories` each time
        /// `GetAddressPriority` runs.
        /// </summary>
        private SfListViewViewModel<AddressHistoryViewModel> _addressHistory;
        /// <summary>
        /// Set to true just before and false just after each history rebuild, so a view bound to it
        /// sees the refresh as a pair of changes.
        /// </summary>
        private bool _isRefreshListView;
        /// <summary>
        /// Read once from configuration; it decides whether the highlight entry is visible and
        /// whether the toolbar is pinned, and it is passed to every place lookup.
        /// </summary>
        private readonly AutoSearchType _autoSearchType;
        private AddressHistoryViewModel _homeAddressHistory;
        /// <summary>
        /// Loaded from `AddressHistoryDao` only in the constructor; of the later changes, only row
        /// removal edits this list, while saving a favorite writes straight to the DAO.
        /// </summary>
        private readonly List<AddressHistory> _addressHistories;
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand SelectGymAddressCommand { get; set; }
        public DelegateCommand<AddressHistoryViewModel> TapStarCommand { get; set; }
        public DelegateCommand<AddressHistoryViewModel> TapRemoveCommand { get; set; }
        public DelegateCommand<object> ItemTapCommand { get; set; }
        public SearchAddressPageParams Param { private get; set; }
        public bool IsRefreshListView
        {
            get => _isRefreshListView;
            set => SetProperty(ref _isRefreshListView, value);
        }
        public SfListViewViewModel<AddressHistoryViewModel> AddressHistoryPriority
        {
            get => _addressHistory;
            set => SetProperty(ref _addressHistory, value);
        }
        private AddressHistoryViewModel _workAddressHistory;

        public AddressHistoryViewModel HomeAddressHistory
        {
            get => _homeAddressHistory;
            set => SetProperty(ref _homeAddressHistory, value);
        }

        public AddressHistoryViewModel WorkAddressHistory
        {
            get => _workAddressHistory;
            set => SetProperty(ref _workAddressHistory, value);
        }
        private AddressHistoryViewModel _schoolAddressHistory;

        public AddressHistoryViewModel SchoolAddressHistory
        {
            get => _schoolAddressHistory;
            set => SetProperty(ref _schoolAddressHistory, value);
        }
        public bool IsToolbarPin { get; set; }
        private SearchPageKindViewModel _viewKind;

        public SearchPageKindViewModel ViewKind
        {
            get => _viewKind;
            set => SetProperty(ref _viewKind, value);
        }
        public ViewViewModel MoreAddress { get; set; }
        public AutoCompleteViewModel AutoCompleteVm { get; set; }

        public SearchAddressPageViewModel()
        {
            // The commands are created before any data loads, so the bindings exist even when the
            // history is empty.
            _autoSearchType = ConfigParam.GetAutoSearchType();
            BackCommand = new DelegateCommand(OnBack);
            SelectGymAddressCommand = new DelegateCommand(SelectGymAddress);
            ItemTapCommand = new DelegateCommand<object>(OnSelectedAddress);
            TapStarCommand = new DelegateCommand<AddressHistoryViewModel>(OnChangeFavoriteAddressHistory);
            TapRemoveCommand = new DelegateCommand<AddressHistoryViewModel>(OnRemoveAddressHistory);
            // Entry that opens the highlight page; the address it returns is forwarded with this
            // page's search text, not the text the highlight page passes back.
            MoreAddress = new ViewViewModel(() =>
            {
                PageMap.Next(new HighLightAddressPage(new SearchAddressPageParams
                {
                    HandleAddress = (address, textSearch) =>
                    {
                        Param.HandleAddress?.Invoke(address, AutoCompleteVm.SearchText.Text);
                    }
                }));
            })
            {
                IsVisible = _autoSearchType.IsHighLight
            };
            IsToolbarPin = _autoSearchType.IsToolbarPin;
            // The history slots are built before `AutoCompleteVm` exists, because its text
            // callback changes `AddressHistoryPriority`, which must already be set.
            _addressHistories = AddressHistoryDao.GetAll();
            GetAddressPriority();
            ShowHomeAddress();
            // Switches the page between autocomplete results and the history and favorite views. A
            // non-null address means results are showing, so history and favorites are hidden.
            // When the text is cleared, the page resets to the general mode, which drops any Home,
            // Work or School mode. Otherwise the history is shown again, and the favorites only in
            // the general mode.
            AutoCompleteVm = new AutoCompleteViewModel(new AutoCompleteParam
            {
                AutoSearchType = _autoSearchType,
                OnTextChangeFinished = (baAdderess, isRemoveText) =>
                {
                    if (baAdderess != null)
                    {
                        AddressHistoryPriority.IsVisible = false;
                        ViewKind.IsVisibleFavorite = false;
                    }
                    else
                    {
                        if (isRemoveText)
                        {
                            ShowSearchPageKindViewModel();
                        }
                        else
                        {
                            AddressHistoryPriority.IsVisible = true;
                            ViewKind.IsVisibleFavorite = ViewKind.FavoriteSearch == FavoriteSearch.None;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Picks the page mode from `pageParams.FavoriteSearch`: Home, Work and School get their
        /// own title and placeholder, and any other value falls back to the general From/To mode.
        /// The same params are shared with the autocomplete model, so both raise results through
        /// the same callbacks.
        /// </summary>
        public void UpdateParam(SearchAddressPageParams pageParams)
        {
            Param = pageParams;
            AutoCompleteVm.Param = pageParams;
            if (pageParams.FavoriteSearch == FavoriteSearch.Home)
            {
                ShowHomeAddressPage();
            }
            else
            {
                if (pageParams.FavoriteSearch == FavoriteSearch.Work)
                {
                    ShowWorkAddressPage();
                }
                else
                {
                    if (pageParams.FavoriteSearch == FavoriteSearch.School)
                    {
                        ShowSchoolAddressPage();
                    }
                    else
                    {
                        ShowSearchPageKindViewModel();
                    }
                }
            }

        }

        /// <summary>
        /// Builds the general mode; a `Source` of `From` gives the "from" title and placeholder,
        /// and every other source gets the "to" strings.
        /// </summary>
        void ShowSearchPageKindViewModel()
        {
            ViewKind = new SearchPageKindViewModel(FavoriteSearch.None)
            {
                Title = Param.Source == SourceSearch.From ?
                    Strings.BookAddressFrom : Strings.BookAddressTo,
                PlaceHolder = Param.Source == SourceSearch.From ?
                    Strings.SSearchFromTitle : Strings.SSearchToTitle
            };
        }

        /// <summary>
        /// Home mode: while it is active, any picked address is saved as the Home record by
        /// `InsertFavorite`.
        /// </summary>
        void ShowHomeAddressPage()
        {
            ViewKind = new SearchPageKindViewModel(FavoriteSearch.Home)
            {
                Title = Strings.SearchAddressHome,
                PlaceHolder = Strings.SSearchAddressHome
            };
        }

        void ShowWorkAddressPage()
        {
            ViewKind = new SearchPageKindViewModel(FavoriteSearch.Work)
            {
                Title = Strings.SearchAddressWorking,
                PlaceHolder = Strings.SSearchAddressWork
            };
        }

        void ShowSchoolAddressPage()
        {
            ViewKind = new SearchPageKindViewModel(FavoriteSearch.School)
            {
                Title = Strings.SearchAddressSchool,
                PlaceHolder = Strings.SSearchAddressSchool
            };
        }

        /// <summary>
        /// Page lifecycle calls are passed to the autocomplete model; only creation also calls the
        /// base class.
        /// </summary>
        public override void OnCreateView()
        {
            base.OnCreateView();
            AutoCompleteVm.OnCreateView();
        }

        public override void OnAppearView()
        {
            AutoCompleteVm.OnAppearView();
        }

        public override void OnDisappearView()
        {
            AutoCompleteVm.OnDisappearView();
        }


        /// <summary>
        /// Builds the Home, Work and School slots from the first history record of each type. The
        /// display text is the "add address" text when there is no record. It is the address name
        /// when the `GET_BY_ADDRESS_NAME` flag is on and the name is not blank; otherwise it is the
        /// formatted address. For example, with the flag off, a Home record named "Flat" still
        /// shows its formatted address.
        /// </summary>
        private void ShowHomeAddress()
        {
            var home = _addressHistories?.FirstOrDefault(c => c.AddressType == AddressHistoryType.Home);
            HomeAddressHistory = new AddressHistoryViewModel
            {
                Model = home,
                AddressDisplay = home == null ? Strings.SearchAddAddress : ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME") && !string.IsNullOrWhiteSpace(home.AddressName) ? home.AddressName : home.FormatAddress,
                Text = Strings.SearchAddressHome,
                AddCommand = new DelegateCommand(AddHomeAddress),
                EditCommand = new DelegateCommand(ShowHomeAddressPage),
                RemoveCommand = new DelegateCommand(() =>
                {
                    HomeAddressHistory.RemoveAddress(Strings.AddressHomeEmpty);
                })
            };
            var work = _addressHistories?.FirstOrDefault(c => c.AddressType == AddressHistoryType.Working);
            WorkAddressHistory = new AddressHistoryViewModel
            {
                Model = work,
                AddressDisplay = work == null ? Strings.SearchAddAddress : ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME") && !string.IsNullOrWhiteSpace(work.AddressName) ? work.AddressName : work.FormatAddress,
                Text = Strings.SearchAddressWorking,
                AddCommand = new DelegateCommand(AddWorkAddress),
                EditCommand = new DelegateCommand(ShowWorkAddressPage),
                RemoveCommand = new DelegateCommand(() =>
                {
                    WorkAddressHistory.RemoveAddress(Strings.AddressWorkEmpty);
                })
            };

            var school = _addressHistories?.FirstOrDefault(c => c.AddressType == AddressHistoryType.School);
            SchoolAddressHistory = new AddressHistoryViewModel
            {
                Model = school,
                AddressDisplay = school == null ? Strings.SearchAddAddress : ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME") && !string.IsNullOrWhiteSpace(school.AddressName) ? school.AddressName : school.FormatAddress,
                Text = Strings.SearchAddressSchool,
                AddCommand = new DelegateCommand(() =>
                {
                    if (SchoolAddressHistory.Model == null)
                    {
                        ShowSchoolAddressPage();
                    }
                    else
                    {
                        OnBack();
                        Param.HandleAddress?.Invoke(SearchUtils.ConvertAddress(SchoolAddressHistory.Model),
                            AutoCompleteVm.SearchText.Text);
                    }
                }),
                EditCommand = new DelegateCommand(ShowSchoolAddressPage),
                RemoveCommand = new DelegateCommand(() =>
                {
                    SchoolAddressHistory.RemoveAddress(Strings.AddressSchoolEmpty);
                })
            };
        }

        /// <summary>
        /// Keeps only Current and History records that have a formatted address and are not
        /// reported as the origin by `IsOrigin`. It sorts them by the numeric value of
        /// `AddressType` (descending), then by newest `UpdateDate`, and keeps five. The height is
        /// 60 per row: three rows give 180, and a null history list gives height 0 and a hidden
        /// list.
        /// </summary>
        private void GetAddressPriority()
        {
            var data = _addressHistories?.Where(c => c.AddressType == AddressHistoryType.Current ||
                                                     c.AddressType == AddressHistoryType.History).Where(c => !string.IsNullOrWhiteSpace(c.FormatAddress)).Where(c => !Core.Utilities.Utils.IsOrigin((double)c.AddressLatitude, (double)c.AddressLongitude)).OrderByDescending(c => c.AddressType).ThenByDescending(c => c.UpdateDate).Take(5).Select(c => new AddressHistoryViewModel(c));
            var list = data?.ToObservableCollection();
            AddressHistoryPriority = new SfListViewViewModel<AddressHistoryViewModel>(OnSelectedHistoryAndNearBy)
            {
                DataSet = list,
                HeightRequest = (list?.Count ?? 0) * 60,
                IsVisible = list != null && list.Count > 0
            };
        }

        /// <summary>
        /// Closing the page is left to the caller's `Back` callback; nothing happens if it is null.
        /// </summary>
        private void OnBack()
        {
            Param.Back?.Invoke();
        }

        /// <summary>
        /// Opens the map picker as a modal in the current mode. Its `Back` leaves both the page and
        /// the modal. Its result is first saved as a favorite when the mode asks for it, then
        /// forwarded with this page's search text.
        /// </summary>
        private void SelectGymAddress()
        {
            NativeHelperService.Current.CloseKeyboard();
            PageMap.Navigation.PushModalAsync(new OnMap.SearchAddressOnMapModal(new SearchAddressPageParams
            {
                CurrentAddress = Param.CurrentAddress,
                DefaultAddress = Param.DefaultAddress,
                Source = Param.Source,
                FavoriteSearch = ViewKind.FavoriteSearch,
                Title = ViewKind.Title,
                Back = () =>
                {
                    PageMap.Back();
                    PageMap.Navigation.PopModalAsync();
                },
                HandleAddress = (address, textSearch) =>
                {
                    InsertFavorite(address);
                    Param.HandleAddress?.Invoke(address, AutoCompleteVm.SearchText.Text);
                }
            }));
        }

        /// <summary>
        /// Handles taps on autocomplete rows; the pattern check drops taps on non-record items such
        /// as headers, and also drops null arguments.
        /// </summary>
        private async void OnSelectedAddress(object obj)
        {
            if (obj is not ItemTappedEventArgs { ItemType: ItemType.Record } args)
            {
                return;
            }
            var address = (BaAddress)args.ItemData;
            if (address == null)
            {
                return;
            }

            // An address with a place id is replaced by a fresh lookup. If that lookup returns
            // null, a toast is shown and nothing is returned or saved.
            if (!string.IsNullOrEmpty(address.PlaceId))
            {
                await WaitCircle.Show();
                address = await new GoogleAutoCompleteController().GetLocationByPlaceId(address.PlaceId, _autoSearchType);
                await WaitCircle.Dismiss();
                if (address == null)
                {
                    Toast.Show(Strings.AddressNotLocation, ToastDuration.LONG);
                    return;
                }
            }
            else if (!string.IsNullOrEmpty(address.KindName))
            {
                await WaitCircle.Show();
                var newAddress = await AutoCompleteVm.ApiProcess.GetPlaceDetail(address.KindName, _autoSearchType);
                await WaitCircle.Dismiss();
                if (newAddress != null)
                {
                    address = newAddress;
                }
            }

            // Saves before closing so `InsertFavorite` still reads the current `ViewKind`; the
            // caller gets the address only after `OnBack`.
            InsertFavorite(address);
            OnBack();
            Param.HandleAddress?.Invoke(address, AutoCompleteVm.SearchText.Text);
        }

        /// <summary>
        /// Handles taps on history rows by copying the record's coordinates, name and formatted
        /// address into a new `Address`, then following the same save, close and return path as
        /// autocomplete picks.
        /// </summary>
        private void OnSelectedHistoryAndNearBy(AddressHistoryViewModel addressHistoryViewModel)
        {
            if (addressHistoryViewModel == null)
            {
                return;
            }
            var result = new Address
            {
                Lat = addressHistoryViewModel.Model.AddressLatitude,
                Lng = addressHistoryViewModel.Model.AddressLongitude,
                Name = addressHistoryViewModel.Model.AddressName,
                FormattedAddress = addressHistoryViewModel.Model.FormatAddress

            };
            InsertFavorite(result);
            OnBack();
            Param.HandleAddress?.Invoke(result, AutoCompleteVm.SearchText.Text);
        }

        /// <summary>
        /// Star toggle: it swaps `AddressType` between Current and History and persists the change.
        /// Any other type is saved unchanged. The list is then rebuilt so the order and star color
        /// follow the new type.
        /// </summary>
        private void OnChangeFavoriteAddressHistory(AddressHistoryViewModel data)
        {
            IsRefreshListView = true;
            if (data.Model.AddressType == AddressHistoryType.Current)
            {
                data.Model.AddressType = AddressHistoryType.History;
            }
            else
            if (data.Model.AddressType == AddressHistoryType.History)
            {
                data.Model.AddressType = AddressHistoryType.Current;
            }
            AddressHistoryDao.Update(data.Model);

            GetAddressPriority();
            IsRefreshListView = false;
        }
        /// <summary>
        /// Removes the row from both the in-memory list and the store, so the rebuild that follows
        /// no longer shows it.
        /// </summary>
        private void OnRemoveAddressHistory(AddressHistoryViewModel data)
        {
            IsRefreshListView = true;
            _addressHistories.Remove(data.Model);
            AddressHistoryDao.Delete(data.Model.Id);
            GetAddressPriority();
            IsRefreshListView = false;
        }
        /// <summary>
        /// With no Home record, it enters Home mode and stays on the page; otherwise it closes the
        /// page and returns the stored Home address.
        /// </summary>
        private void AddHomeAddress()
        {
            if (HomeAddressHistory.Model == null)
            {
                ShowHomeAddressPage();
                return;
            }
            OnBack();
            Param.HandleAddress?.Invoke(SearchUtils.ConvertAddress(HomeAddressHistory.Model), AutoCompleteVm.SearchText.Text);
        }
        private void AddWorkAddress()
        {
            if (WorkAddressHistory.Model == null)
            {
                ShowWorkAddressPage();
                return;
            }
            OnBack();
            Param.HandleAddress?.Invoke(SearchUtils.ConvertAddress(WorkAddressHistory.Model), AutoCompleteVm.SearchText.Text);
        }
        /// <summary>
        /// Only in Home, Work or School mode: it deletes the existing record of that kind by id,
        /// then inserts the new address with the matching type, so each kind keeps one stored
        /// record. In the general mode nothing is stored, and the slot view models are not rebuilt
        /// here.
        /// </summary>
        private void InsertFavorite(Address address)
        {
            if (ViewKind.FavoriteSearch == FavoriteSearch.Home)
            {
                if (HomeAddressHistory.Model != null)
                {
                    AddressHistoryDao.Delete(HomeAddressHistory.Model.Id);
                }
                AddressHistoryDao.InsertAddress(address, AddressHistoryType.Home);
            }
            else if (ViewKind.FavoriteSearch == FavoriteSearch.Work)
            {
                if (WorkAddressHistory.Model != null)
                {
                    AddressHistoryDao.Delete(WorkAddressHistory.Model.Id);
                }
                AddressHistoryDao.InsertAddress(address, AddressHistoryType.Working);
            }
            else if (ViewKind.FavoriteSearch == FavoriteSearch.School)
            {
                if (SchoolAddressHistory.Model != null)
                {
                    AddressHistoryDao.Delete(SchoolAddressHistory.Model.Id);
                }
                AddressHistoryDao.InsertAddress(address, AddressHistoryType.School);
            }
        }
    }
    /// <summary>
    /// Holds the page's mode together with its title and placeholder; `FavoriteSearch` is fixed
    /// when the object is built, and only the title, placeholder and visibility raise change
    /// notices.
    /// </summary>
    public class SearchPageKindViewModel : BindableBase
    {
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }
        public string PlaceHolder
        {
            get => _placeHolder;
            set => SetProperty(ref _placeHolder, value);
        }

        public FavoriteSearch FavoriteSearch { get; set; }
        public bool IsVisibleFavorite
        {
            get => _isVisibleFavorite;
            set => SetProperty(ref _isVisibleFavorite, value);
        }

        private string _title;
        private string _placeHolder;
        private bool _isVisibleFavorite;

        public SearchPageKindViewModel(FavoriteSearch favoriteSearch)
        {
            FavoriteSearch = favoriteSearch;
            // The favorite slots start visible only in the general mode; the autocomplete callback
            // later turns them off and on.
            IsVisibleFavorite = favoriteSearch == FavoriteSearch.None;
        }
    }

    public partial class AddressHistoryViewModel : LabelViewModel<string, AddressHistory>
    {
        /// <summary>
        /// Maps each history type to the glyph string shown as its row icon; all five types have an
        /// entry.
        /// </summary>
        private static readonly Dictionary<AddressHistoryType, string> iconDictionary = new Dictionary<AddressHistoryType, string>
        {
            { AddressHistoryType.Current, "\uF005" },
            { AddressHistoryType.History, "\uF1DA" },
            { AddressHistoryType.School, "\uF549" },
            { AddressHistoryType.Working, "\uF0B1" },
            { AddressHistoryType.Home, "\uF015" }
        };

        public string AddressDisplay
        {
            get => _addressDisplay;
            set => SetProperty(ref _addressDisplay, value);
        }

        private string _addressDisplay;
        private Color _starColor;
        public string Icon
        {
            get => _icon;
            set => SetProperty(ref _icon, value);
        }

        public Color StarColor
        {
            get => _starColor;
            set => SetProperty(ref _starColor, value);
        }

        private string _icon;

        /// <summary>
        /// A copy of `Model.AddressType` taken at construction; setting it does not change the
        /// model.
        /// </summary>
        public AddressHistoryType AddressType { get; set; }

        /// <summary>
        /// Used for the Home, Work and School slots, which set their fields through object
        /// initialisers and may have no model.
        /// </summary>
        public AddressHistoryViewModel()
        {
        }

        /// <summary>
        /// `Text` prefers the address name whatever the config flag, while `AddressDisplay` prefers
        /// it only when `GET_BY_ADDRESS_NAME` is on. Current records get a yellow star and all
        /// others a white one, which is how a starred row looks after the toggle swaps its type.
        /// </summary>
        public AddressHistoryViewModel(AddressHistory model)
        {
            Model = model;
            Text = !string.IsNullOrWhiteSpace(model.AddressName) ? model.AddressName : model.FormatAddress;
            AddressDisplay = ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME") && !string.IsNullOrWhiteSpace(model.AddressName) ? model.AddressName : model.FormatAddress;
            Icon = iconDictionary.TryGet(model.AddressType);
            AddressType = model.AddressType;
            StarColor = model.AddressType == AddressHistoryType.Current ? Colors.ColorYellowMain : Colors.White;
        }

        public DelegateCommand AddCommand { get; set; }
        public DelegateCommand EditCommand { get; set; }
        public DelegateCommand RemoveCommand { get; set; }

        /// <summary>
        /// With no record, it only shows the given toast. Otherwise it deletes the stored record
        /// and clears `Model`, so the slot's Add command goes back to entering its mode.
        /// </summary>
        public void RemoveAddress(string alertEmpty)
        {
            if (Model == null)
            {
                Toast.Show(alertEmpty, ToastDuration.LONG);
                return;
            }

            AddressHistoryDao.Delete(Model.Id);
            Model = null;
            AddressDisplay = Strings.SearchAddAddress;
        }
    }

    public static class SearchUtils
    {
        /// <summary>
        /// Expression-bodied, so each access builds a new dictionary and reads the localized
        /// strings at that moment; only Working, Home and School have entries.
        /// </summary>
        public static Dictionary<AddressHistoryType, FavoriteAddressModel> AddressTypeNameDic => new Dictionary<AddressHistoryType, FavoriteAddressModel>
        {
            {AddressHistoryType.Working, new FavoriteAddressModel{ AddressTypeName = Strings.SearchAddressWorking, FavoriteSearch = FavoriteSearch.Work} },
            {AddressHistoryType.Home, new FavoriteAddressModel{ AddressTypeName = Strings.SearchAddressHome, FavoriteSearch = FavoriteSearch.Home} },
            {AddressHistoryType.School, new FavoriteAddressModel{ AddressTypeName = Strings.SearchAddressSchool, FavoriteSearch = FavoriteSearch.School} }
        };

        /// <summary>
        /// Returns null for a null history; otherwise it copies the coordinates, name and formatted
        /// address into a new `Address`.
        /// </summary>
        public static Address ConvertAddress(this AddressHistory history)
        {
            if (history == null) return null;
            return new Address
            {
                Lat = history.AddressLatitude,
                Lng = history.AddressLongitude,
                Name = history.AddressName,
                FormattedAddress = history.FormatAddress
            };
        }
    }
}
