/*
 * A view model for a modal where the user picks a point, either by moving a map or by searching
 * text, and names it as a favourite location before saving it. UpdateParam must run before
 * OnCreateView, because it stores the params and the search entry, picks the starting point in
 * _gymPosition, and takes MapManager from the map view, which the commands and the camera handler
 * all use. _gymPosition is the shared selected point: the starting logic, camera idles and tapped
 * search results each write it. GetAddressFromLocation reverse geocodes that point into the search
 * text and, while the user has not renamed it, into the location name. IsVisibleSearchResult
 * switches between map mode and text-search mode. Confirm checks both texts and passes an Address
 * to the caller's HandleAddress callback.
 */
using Newtonsoft.Json;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Business.Components.Search;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Utilities;
using Shared.Connect;
using Shared.Connect.Model;
using Shared.Core.Utilities;
using Shared.Core.JLocation;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;

using Shared.Business.Base;

using Shared.Data.RealmEntity;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Essentials;
using Syncfusion.ListView.XForms;
using System;
using System.Collections.ObjectModel;
using Shared.Business.Components.Search.Google;
using Shared.Core.Widget;
using Shared.Core.Constant;
using Shared.Core.Extender;

namespace Shared.Business.Components.HighlightLocation
{
    public partial class AddFavouriteLocationModalViewModel : BaseViewModel
    {
        /// <summary>
        /// Set only in GetPositionOnTime, to the starting point chosen in UpdateParam.
        /// </summary>
        private Position _myLocation;
        private string _headerTitle;
        private string _confirmTitle;
        /// <summary>
        /// Text is what the user sees and Model holds the last auto-filled name, so Text equal to
        /// Model means the name is unedited and may be replaced by the next geocode or selection.
        /// </summary>
        private EntryViewModel<string> _locationName;
        /// <summary>
        /// The currently selected point, written by UpdateParam, camera idles and tapped results,
        /// and read by confirm and every geocode call.
        /// </summary>
        private Position _gymPosition;
        private bool _showActionConfirm;
        private ImageViewModel _centerImage;
        private bool _isLocationNameEditable;
        private bool _isCustomLocationName;
        private bool _isVisibleSearchResult;
        private string _searchTypeIcon;
        /// <summary>
        /// Read once from config in the constructor, then passed to the autocomplete and to every
        /// place lookup.
        /// </summary>
        private readonly AutoSearchType _autoSearchType;
        private string _addressTypeIcon;
        private Color _iconColor;

        public AutoCompleteViewModel AutoCompleteVm { get; set; }
        /// <summary>
        /// Readable only inside the class and null until UpdateParam runs, so confirm depends on
        /// UpdateParam having been called.
        /// </summary>
        public AddFavouriteLocationParams Param { private get; set; }
        public DelegateCommand TapMyLocationCommand { get; set; }
        public DelegateCommand ConfirmAddressCommand { get; set; }
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand ChangeSearchTypeCommand { get; set; }
        public ViewViewModel DeleteLocationNameViewModel { get; set; }
        public DelegateCommand<object> ItemTapCommand { get; set; }
        public DelegateCommand FocusedCommand { get; set; }

        public Position MyLocation
        {
            get => _myLocation;
            set => SetProperty(ref _myLocation, value);
        }

        public string HeaderTitle
        {
            get => _headerTitle;
            set => SetProperty(ref _headerTitle, value);
        }

        public string ConfirmTitle
        {
            get => _confirmTitle;
            set => SetProperty(ref _confirmTitle, value);
        }

        public ImageViewModel CenterImage
        {
            get => _centerImage;
            set => SetProperty(ref _centerImage, value);
        }

        public Color IconColor
        {
            get => _iconColor;
            set => SetProperty(ref _iconColor, value);
        }

        public bool ShowActionConfirm
        {
            get => _showActionConfirm;
            set => SetProperty(ref _showActionConfirm, value);
        }

        public EntryViewModel<string> LocationName
        {
            get => _locationName;
            set => SetProperty(ref _locationName, value);
        }

        //Location name có thể sửa được hay không
        public bool IsLocationNameEditable
        {
            get => _isLocationNameEditable;
            set => SetProperty(ref _isLocationNameEditable, value);
        }

        /// <summary>
        /// Biến kiểm soát việc hiện thị list search result
        /// </summary>
        public bool IsVisibleSearchResult
        {
            get => _isVisibleSearchResult;
            set => SetProperty(ref _isVisibleSearchResult, value);
        }

        /// <summary>
        /// Kiểm tra đã custome name location hay chưa
        /// </summary>
        public bool IsCustomLocationName
        {
            get => _isCustomLocationName;
            set => SetProperty(ref _isCustomLocationName, value);
        }

        /// <summary>
        /// Icon dùng cho nút đổi kiểu search
        /// </summary>
        public string SearchTypeIcon
        {
            get => _searchTypeIcon;
            set => SetProperty(ref _searchTypeIcon, value);
        }

        public string AddressTypeIcon
        {
            get => _addressTypeIcon;
            set => SetProperty(ref _addressTypeIcon, value);
        }

        /// <summary>
        /// Set by UpdateParam; ChangeToSearchByText focuses it, so it must be assigned before text
        /// mode is entered.
        /// </summary>
        private JEntry SearchTextEntry { get; set; }
        /// <summary>
        /// Taken from the map view at the end of UpdateParam and null before that, so OnCreateView
        /// and the commands need UpdateParam first.
        /// </summary>
        public MapManager MapManager { get; set; }

        public AddFavouriteLocationModalViewModel()
        {
            _autoSearchType = ConfigParam.GetAutoSearchType();
            TapMyLocationCommand = new DelegateCommand(TapMyLocationExecute);
            ConfirmAddressCommand = new DelegateCommand(TappedConfirmAddress);
            BackCommand = new DelegateCommand(() => { base.BackButtonPressed(); });
            FocusedCommand = new DelegateCommand(ChangeToSearchByText);
            ChangeSearchTypeCommand = new DelegateCommand(ChangeSearchTypeExecute);
            ItemTapCommand = new DelegateCommand<object>(OnSelectedAddress);
            // The icon code for map mode; ChangeToSearchByText swaps in a different code and every
            // path back to map mode restores this one.
            SearchTypeIcon = "\uF5A0";
            // The text-change callback lets clearing the search box reopen text-search mode.
            AutoCompleteVm = new AutoCompleteViewModel(new AutoCompleteParam()
            {
                AutoSearchType = _autoSearchType,
                OnTextChangeFinished = OnTextChangeFinishedExecute
            });

            DeleteLocationNameViewModel = new ViewViewModel(DeleteLocationNameExecute);
            LocationName = new EntryViewModel<string>();
        }

        /// <summary>
        /// Clears Model as well as Text, so the empty name counts as unedited and the next geocode
        /// or selection fills it again.
        /// </summary>
        private void DeleteLocationNameExecute()
        {
            LocationName.Text = string.Empty;
            LocationName.Model = string.Empty;
        }

        private void OnTextChangeFinishedExecute(ObservableCollection<BaAddress> baAddresses, bool isRemoveText)
        {
            // Acts only when the autocomplete reports no results and the text was removed. It then
            // hides the clear button and reenters text mode, which empties and refocuses the
            // entry.
            if (baAddresses == null && isRemoveText)
            {
                AutoCompleteVm.DeleteAddressViewModel.IsVisible = false;
                ChangeToSearchByText();
            }
        }

        /// <summary>
        /// Custom cho back button nếu cần, IOS thì sẽ mài dùng backbutton nên nếu cần custom thì override
        /// return true nếu xử lý xong action một nếu không sẽ return về hàm backPage bình thường
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            // Always returns true, so the default back handling never runs. A first press in text
            // mode returns to map mode, and a press in map mode closes the map page.
            if (IsVisibleSearchResult)
            {
                ChangeToSearchOnMap();
            }
            else
            {
                PageMap.Back();
            }
            return true;
        }

        private async void OnSelectedAddress(object obj)
        {
            // Only taps on record rows of the Syncfusion list are handled, and other item types
            // are ignored.
            var itemTapped = obj as Syncfusion.ListView.XForms.ItemTappedEventArgs;

            if (itemTapped == null || itemTapped.ItemType != ItemType.Record)
            {
                return;
            }

            var address = (BaAddress)itemTapped.ItemData;

            if (address == null)
            {
                return;
            }

            // A result with a PlaceId is resolved through the Google place lookup, and a null
            // answer shows a toast and stops with the position unchanged. A result with only a
            // KindName goes through GetPlaceDetail, and a null answer keeps the tapped result as
            // it is.
            if (!string.IsNullOrEmpty(address.PlaceId))
            {
                await WaitCircle.Show();
                address = await new GoogleAutoCompleteController().GetLocationByPlaceId(address.PlaceId, _autoSearchType);
                await WaitCircle.Dismiss();

                if (address == null)
                {
                    Toast.Show(Strings.AddressNotLocation, ToastDuration.Short);
                    return;
                }
            }
            else if (!string.IsNullOrEmpty(address.KindName))
            {
                await WaitCircle.Show();
                var addressBySearchStr = await AutoCompleteVm.ApiProcess.GetPlaceDetail(address.KindName, _autoSearchType);
                await WaitCircle.Dismiss();
                if (addressBySearchStr != null)
                {
                    address = addressBySearchStr;
                }
            }

            AutoCompleteVm.SearchText.Text = address.FormattedAddress;

            // Auto-names only an empty or unedited name. For example, if the auto name was "12
            // Main St" and the user typed "Gym", Text differs from Model and "Gym" is kept.
            if (string.IsNullOrWhiteSpace(LocationName.Text) || LocationName.Model == LocationName.Text)
            {
                var name = address.GetShortAddress();
                LocationName.Text = name;
                LocationName.Model = name;
                DeleteLocationNameViewModel.IsVisible = !string.IsNullOrWhiteSpace(name);
            }
            // Leaves text mode and stores the chosen coordinates before the camera is moved to
            // them.
            IsVisibleSearchResult = false;
            SearchTypeIcon = "\uF5A0";
            _gymPosition = new Position(address.Lat, address.Lng);
            MapManager.MoveCenterCamera(address.Lat, address.Lng);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            AutoCompleteVm.OnCreateView();
            // Detaching first keeps repeated OnCreateView calls from attaching the idle handler
            // twice.
            MapManager.MapView.CameraIdled -= MapViewOnCameraIdled;
            MapManager.MapView.CameraIdled += MapViewOnCameraIdled;
            // Uses the _gymPosition that UpdateParam chose.
            GetPositionOnTime();
        }

        public override void OnAppearView()
        {
            AutoCompleteVm.OnAppearView();
        }

        public override void OnDisappearView()
        {
            AutoCompleteVm.OnDisappearView();
        }

        private void ChangeSearchTypeExecute()
        {
            // Acts as a toggle: from map mode it opens text search, and from text mode it goes
            // back to the map.
            if (!IsVisibleSearchResult)
            {
                ChangeToSearchByText();
                return;
            }

            ChangeToSearchOnMap();
        }

        private void ChangeToSearchOnMap()
        {
            IsVisibleSearchResult = false;
            SearchTypeIcon = "\uF5A0";
            // Going back to the map geocodes the current _gymPosition again, replacing any typed
            // text with that point's address.
            GetAddressFromLocation(_gymPosition.Latitude, _gymPosition.Longitude);
        }

        private void ChangeToSearchByText()
        {
            SearchTypeIcon = "\uF002";
            // Empties the box and focuses the entry before the result list is shown.
            AutoCompleteVm.SearchText.Text = string.Empty;
            SearchTextEntry.Focus();
            IsVisibleSearchResult = true;
        }

        private void GetPositionOnTime()
        {
            // Centres the camera on the starting point, records it as MyLocation and geocodes it,
            // so the fields are filled before the user moves the map.
            MapManager.MoveCameraToMyLocation(_gymPosition.Latitude, _gymPosition.Longitude);
            MyLocation = _gymPosition;
            GetAddressFromLocation(_gymPosition.Latitude, _gymPosition.Longitude);
        }

        private void MapViewOnCameraIdled(object sender, CameraIdledEventArgs e)
        {
            // An idle camera while the result list is open only closes the list. The selected
            // point and the text stay as they are.
            if (IsVisibleSearchResult)
            {
                IsVisibleSearchResult = false;
                return;
            }
            AutoCompleteVm.SearchText.Text = Strings.AddressLoadding;
            // The loading text is shown before this check, so with no camera position it stays on
            // screen and no geocode runs.
            if (e?.Position == null) return;

            _gymPosition = e.Position.Target;

            GetAddressFromLocation(_gymPosition.Latitude, _gymPosition.Longitude);
        }

        private async void  TapMyLocationExecute()
        {
            // When the session location IsOrigin, the method waits for a fresh fix. A fix that is
            // not origin is stored in SessionStore and the camera moves there. Otherwise the
            // camera returns to the selected point and a toast is shown.
            if (SessionStore.CurrentLocation.IsOrigin())
            {
                var location = await FuseLocationService.GetLocationWaitingAsync();
                if (!location.IsOrigin())
                {
                    SessionStore.CurrentLocation = new Position(location.Latitude,location.Longitude);
                    MapManager.MoveCameraToMyLocation(SessionStore.CurrentLat, SessionStore.CurrentLng);
                    return;
                }
                MapManager.MoveCameraToMyLocation(_gymPosition.Latitude, _gymPosition.Longitude);
                Toast.Show(Strings.AddressNotLocation, ToastDuration.Short);
                return;
            }
            MapManager.MoveCameraToMyLocation(SessionStore.CurrentLat, SessionStore.CurrentLng);
        }

        private void TappedConfirmAddress()
        {
            // validate
            if (string.IsNullOrWhiteSpace(LocationName.Text))
            {
                Toast.Show(Strings.PleaseEnterLocationName,ToastDuration.Short);
                return;
            }

            if (string.IsNullOrWhiteSpace(AutoCompleteVm.SearchText.Text))
            {
                Toast.Show(Strings.PleaseEnterAddress, ToastDuration.Short);
                return;
            }

            // Coordinates come from _gymPosition converted with Float, and the address text is
            // whatever the search box currently shows.
            Address address = new Address()
            {
                FormattedAddress = AutoCompleteVm.SearchText.Text,
                Name = LocationName.Text,
                Lat = _gymPosition.Latitude.Float(),
                Lng = _gymPosition.Longitude.Float()
            };

            // navigation page
          
            Param.Back?.Invoke();
            // Runs after Param.Back and passes an empty string as the second argument.
            // HandleAddress is called without a null check, so the caller must set it.
            Param.HandleAddress.Invoke(address,"");
            Toast.Show(Strings.SavePointSucceed,ToastDuration.Short);
        }

        /// <summary>
        /// Update lại các param khi mà click vào từ 1 view khác
        /// </summary>
        public void UpdateParam(AddFavouriteLocationParams pageParams, MapView xMap, JEntry entry)
        {
            // Must run before OnCreateView, because it assigns Param, SearchTextEntry,
            // _gymPosition and MapManager.
            Param = pageParams;
            SearchTextEntry = entry;

            // The autocomplete gets its own params: Source is fixed to To, and Back is
            // PageMap.Back rather than Param.Back.
            AutoCompleteVm.Param = new Search.SearchAddressPageParams()
            {
                CurrentAddress = Param.CurrentAddress,
                DefaultAddress = Param.DefaultAddress,
                Source = SourceSearch.To,
                FavoriteSearch = Param.FavoriteSearch,
                Back = PageMap.Back,
                HandleAddress = Param.HandleAddress
            };

            // Home and Company get a fixed, non-editable name that also becomes the header. Model
            // is left unset here, so Text differs from Model and the geocode never overwrites that
            // name. For other types, an empty CustomLocationName leaves Text empty, so the first
            // geocode fills it in.
            if (Param.AddressHistoryType == AddressHistoryType.Home || Param.AddressHistoryType == AddressHistoryType.Company)
            {
                if (Param.AddressHistoryType == AddressHistoryType.Home)
                {
                    LocationName.Text = Strings.SearchAddressHome;
                    AddressTypeIcon = "\uF015";
                }
                else
                {
                    LocationName.Text = Strings.SearchAddressWorking;
                    AddressTypeIcon = "\uF0B1";
                }

                HeaderTitle = LocationName.Text;

                IsLocationNameEditable = false;
                DeleteLocationNameViewModel.IsVisible = false;
            }
            else
            {
                IsCustomLocationName = !string.IsNullOrEmpty(Param.CustomLocationName);
                LocationName.Text = Param.CustomLocationName;
                DeleteLocationNameViewModel.IsVisible = true;
                IsLocationNameEditable = true;
                HeaderTitle = Strings.FavoriteLocationDashboard;
                AddressTypeIcon = "\uF005";
            }
            
            // A From source uses the start marker with Colors.Primary, and any other source uses
            // the end marker with Colors.Second.
            var isPickup = Param.Source == SourceSearch.From;

            if (isPickup)
            {
                SetFromResource();
            }
            else
            {
                SetEndResource();
            }

            ConfirmTitle = Strings.SavePoint;

            // The zoom comes from the "ZOOM_MAP" config object, with a separate value for each
            // platform.
            var zoomMapObj = ConfigParam.GetMapJsonObj<ZoomMap>("ZOOM_MAP");
            var zoom = Utils.iOS ? zoomMapObj.iOS : zoomMapObj.Android;

            // The starting point is chosen in order: CurrentAddress, then the session location,
            // then DefaultAddress, then Constants.DefaultLocation. Each of the first three is
            // skipped when it is null or IsOrigin.
            if (Param.CurrentAddress == null || Param.CurrentAddress.IsOrigin())
            {
                if (SessionStore.CurrentLocation.IsOrigin())
                {
                    if (Param.DefaultAddress == null || Param.DefaultAddress.IsOrigin())
                    {
                        _gymPosition = Constants.DefaultLocation;
                    }
                    else
                    {
                        _gymPosition = new Position((double)Param.DefaultAddress.Lat, (double)Param.DefaultAddress.Lng);
                    }
                  
                }
                else
                {
                    _gymPosition = SessionStore.CurrentLocation;
                }
            }
            else
            {
                _gymPosition = new Position((double)Param.CurrentAddress.Lat, (double)Param.CurrentAddress.Lng);
            }

            // The initial position and zoom are set on the map view before its MapManager is
            // taken.
            xMap.InitialPosition = _gymPosition;

            xMap.InitialZoom = zoom;
            MapManager = xMap.MapManager;
        }

        private void SetFromResource()
        {
            // The tint applies only when Constants.IsMarkerTintColor is set, and otherwise it is
            // transparent.
            IconColor = Colors.Primary;
            var imageViewModel = new ImageViewModel()
            {
                Source = Images.IcMarkerStart,
                TintColor = Constants.IsMarkerTintColor ? IconColor : Color.Transparent
            };

            CenterImage = imageViewModel;
        }

        private void SetEndResource()
        {
            IconColor = Colors.Second;
            var imageViewModel = new ImageViewModel()
            {
                Source = Images.IcMarkerEnd,
                TintColor = Constants.IsMarkerTintColor ? IconColor : Color.Transparent
            };

            CenterImage = imageViewModel;
        }

        /// <summary>
        /// Hides the confirm action while the request is pending, and both the error path and the
        /// complete path show it again. On error the search box shows a placeholder text instead of
        /// an address.
        /// </summary>
        private async void GetAddressFromLocation(double lat, double lng)
        {
            ShowActionConfirm = false;
            await new GetAddressController()
                  .OnSubscribe(new BaGeocodingRequest
                  {
                      Lat = lat.Float(),
                      Lng = lng.Float()
                  })
                  .OnError((ErrorCode i, BaAddressSerialize serialize) =>
                   {
                       AutoCompleteVm.SearchText.Text = Strings.BookSearchLatLngPoint;
                       ShowActionConfirm = true;
                   })
                  .OnComplete(response =>
                   {
                       var address = UiUtils.GetAddress(response);

                       // An empty or whitespace address falls back to the PinPoint text.
                       AutoCompleteVm.SearchText.Text = string.IsNullOrWhiteSpace(address)
                           ? Strings.PinPoint
                           : address;

                       // Follows the same unedited-name rule as a tapped result, with Model and
                       // Text set to the same new name.
                       if (string.IsNullOrWhiteSpace(LocationName.Text) || LocationName.Model == LocationName.Text)
                       {
                           var name = UiUtils.GetAddressNameV2(response);
                           LocationName.Model = name;
                           LocationName.Text = name;
                       }
                       ShowActionConfirm = true;
                   });
        }
    }
}
