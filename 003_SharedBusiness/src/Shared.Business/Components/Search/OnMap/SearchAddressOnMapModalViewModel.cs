/*
 * View model for a map modal where the user moves the map to pick an address; the pin is a fixed
 * center image, and the camera target becomes the chosen point. UpdateParam must run first because
 * it stores the page params, picks the initial position and takes MapManager from the map view.
 * OnCreateView then hooks camera idle events and reverse-geocodes the start point. Every idle
 * camera starts a new lookup, and a counter lets only the newest reply update the shown address.
 * Confirming hands the position and address text back through the page params.
 */
using System;
using System.Linq;
using Shared.Business.Base;
using Newtonsoft.Json;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Config;
using Shared.Business.Models.Extender;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.BASearch;
using Shared.Connect.Http;
using Shared.Connect.Model;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.JLocation;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using ImageSource = Xamarin.Forms.ImageSource;

namespace Shared.Business.Components.Search.OnMap
{
    public partial class SearchAddressOnMapModalViewModel : BaseViewModel
    {
        /// <summary>
        /// Other classes can only set this value. UpdateParam assigns it, and the confirm handler
        /// uses it to go back and deliver the address.
        /// </summary>
        public SearchAddressPageParams Param { private get; set; }
        public DelegateCommand TapMyLocationCommand { get; set; }
        public DelegateCommand ConfirmAddressCommand { get; set; }

        private Position _myLocation;
        // ReSharper disable twice MemberCanBePrivate.Global
        public Position MyLocation { get => _myLocation; set => SetProperty(ref _myLocation, value); }

        private string _headerTitle;
        // ReSharper disable twice MemberCanBePrivate.Global
        public string HeaderTitle { get => _headerTitle; set => SetProperty(ref _headerTitle, value); }

        private string _confirmTitle;
        // ReSharper disable twice MemberCanBePrivate.Global
        public string ConfirmTitle { get => _confirmTitle; set => SetProperty(ref _confirmTitle, value); }


        private ImageViewModel _centerImage;
        public ImageViewModel CenterImage { get => _centerImage; set => SetProperty(ref _centerImage, value); }
        private Color _iconColor;
        public Color IconColor { get => _iconColor; set => SetProperty(ref _iconColor, value); }

        private string _gymAddress;
        /// <summary>
        /// Holds the currently picked point. UpdateParam sets it, each camera idle target replaces
        /// it, and TappedConfirmAddress reads it.
        /// </summary>
        private Position _gymPosition;
        /// <summary>
        /// Incremented for each reverse-geocode request. Handlers compare it with the id they
        /// captured, so replies for older positions are dropped.
        /// </summary>
        private int _addressRequestId;

        private bool _showActionConfirm;
        public bool ShowActionConfirm { get => _showActionConfirm; set => SetProperty(ref _showActionConfirm, value); }

        public string GymAddress { get => _gymAddress; set => SetProperty(ref _gymAddress, value); }

        public MapManager MapManager { get; set; }

        public SearchAddressOnMapModalViewModel()
        {
            TapMyLocationCommand = new DelegateCommand(TapMyLocationExecute, 500);
            ConfirmAddressCommand = new DelegateCommand(TappedConfirmAddress, 500);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Removing the handler before adding it keeps a single subscription if the view is
            // created more than once.
            MapManager.MapView.CameraIdled -= MapViewOnCameraIdled;
            MapManager.MapView.CameraIdled += MapViewOnCameraIdled;
            GetPositionOnTime();
        }

        private void GetPositionOnTime()
        {
            // Also sets MyLocation and starts a lookup right away, so an address appears without
            // waiting for a camera idle event.
            MapManager.MoveCameraToMyLocation(_gymPosition.Latitude, _gymPosition.Longitude);
            MyLocation = _gymPosition;
            GetAddressFromLocation(_gymPosition.Latitude, _gymPosition.Longitude);
        }

        private void MapViewOnCameraIdled(object sender, CameraIdledEventArgs e)
        {
            GymAddress = Strings.AddressLoadding;
            // An event without a camera position leaves _gymPosition unchanged and starts no
            // lookup.
            if (e?.Position == null)
            {
                return;
            }

            _gymPosition = e.Position.Target;
            GetAddressFromLocation(_gymPosition.Latitude, _gymPosition.Longitude);
        }

        private async void TapMyLocationExecute()
        {
            // With no stored location, the method waits for a fresh fix. A usable fix is saved to
            // SessionStore before the camera moves to it. Without one, the camera returns to the
            // picked point and a toast is shown.
            if (SessionStore.CurrentLocation.IsOrigin())
            {
                var location = await FuseLocationService.GetLocationWaitingAsync();
                if (!location.IsOrigin())
                {
                    SessionStore.CurrentLocation = new Position(location.Latitude, location.Longitude);
                    MapManager.MoveCameraToMyLocation(SessionStore.CurrentLat, SessionStore.CurrentLng);
                }
                else
                {
                    // move map to pickup or mapcenter but not request getaddress
                    MapManager.MoveCameraToMyLocation(_gymPosition.Latitude, _gymPosition.Longitude);
                    Toast.Show(Strings.AddressNotLocation, ToastDuration.Long);
                }
            }
            else
            {
                MapManager.MoveCameraToMyLocation(SessionStore.CurrentLat, SessionStore.CurrentLng);
            }
        }

        private void TappedConfirmAddress()
        {
            // Name is left empty and the coordinates are narrowed to float. The address text is
            // whatever GymAddress shows at that moment.
            var address = new Connect.Model.Address
            {
                FormattedAddress = GymAddress,
                Name = string.Empty,
                Lat = _gymPosition.Latitude.Float(),
                Lng = _gymPosition.Longitude.Float()
            };
            // Back runs before HandleAddress, so the modal is dismissed first and the address is
            // delivered after that.
            Param.Back();
            Param.HandleAddress(address, "");
        }

        public void UpdateParam(SearchAddressPageParams pageParams, MapView xMap)
        {
            Param = pageParams;
            // Source decides the marker: From gets the start marker in the primary color, and any
            // other source gets the end marker in the secondary color.
            var isFromAddress = Param.Source == SourceSearch.From;
            // A FavoriteSearch of 0 uses the ordinary booking titles. Any other value takes the
            // header from the SearchUtils.AddressTypeNameDic entry with the same FavoriteSearch,
            // or the home title when no entry matches.
            if (Param.FavoriteSearch == 0)
            {
                if (isFromAddress)
                {
                    HeaderTitle = Strings.BookAddressFrom;
                    ConfirmTitle = Strings.SearchAddressToConfirmFrom;
                    SetFromResource();
                }
                else
                {
                    HeaderTitle = Strings.BookAddressTo;
                    ConfirmTitle = Strings.SearchAddressToConfirmTo;
                    SetEndResource();
                }
            }
            else
            {
                HeaderTitle = SearchUtils.AddressTypeNameDic.Select(pair => pair.Value).FirstOrDefault(pair => pair.FavoriteSearch == Param.FavoriteSearch)?.AddressTypeName ?? Strings.SearchAddressHome;
                ConfirmTitle = Strings.BookConfirmScheduleButton;
                if (isFromAddress)
                {
                    SetFromResource();
                }
                else
                {
                    SetEndResource();
                }
            }

            // Zoom is read from the ZOOM_MAP config, which holds separate iOS and Android values.
            var mapZoom = ConfigParam.GetMapJsonObj<Config.ZoomMap>("ZOOM_MAP");
            var zoomMap = Utils.iOS ? mapZoom.iOS : mapZoom.Android;
            // Start point priority is CurrentAddress, then the session location, then
            // DefaultAddress, then Constants.DefaultLocation. A null or origin value is skipped at
            // each step.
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
                        _gymPosition = new Position(Param.DefaultAddress.Lat, Param.DefaultAddress.Lng);
                    }
                }
                else
                {
                    _gymPosition = SessionStore.CurrentLocation;
                }
            }
            else
            {
                _gymPosition = new Position(Param.CurrentAddress.Lat, Param.CurrentAddress.Lng);
            }

            // The initial position and zoom are set on the map, and then its MapManager is taken.
            // OnCreateView depends on MapManager being set here.
            xMap.InitialPosition = _gymPosition;
            xMap.InitialZoom = zoomMap;
            MapManager = xMap.MapManager;
        }

        private void SetFromResource()
        {
            IconColor = Colors.Primary;
            var imageReqa = new ImageViewModel();
            imageReqa.Source = Images.IcMarkerStart;
            // When marker tinting is off, Transparent is used as the tint.
            imageReqa.TintColor = Constants.IsMarkerTintColor ? IconColor : Color.Transparent;
            CenterImage = imageReqa;
        }

        private void SetEndResource()
        {
            IconColor = Colors.Second;
            var imageReqa = new ImageViewModel();
            imageReqa.Source = Images.IcMarkerEnd;
            imageReqa.TintColor = Constants.IsMarkerTintColor ? IconColor : Color.Transparent;
            CenterImage = imageReqa;
        }

        private async void GetAddressFromLocation(double lat, double lng)
        {
            ShowActionConfirm = false;
            // The confirm action stays hidden until an error or reply for this request arrives.
            var requestId = ++_addressRequestId;
            var request = new BaGeocodingRequest
            {
                Lat = lat.Float(),
                Lng = lng.Float()
            };
            await new GetAddressController()
                .OnSubscribe(request)
                .OnError((i, serialize) =>
                {
                    // Only the newest request may update the UI. For example, with ids 4 and 5 in
                    // flight, an answer for 4 that arrives after 5 started is ignored.
                    if (requestId != _addressRequestId) return;
                    // On error a fallback text is shown and confirming is still allowed, so the
                    // picked coordinates can be used without an address.
                    GymAddress = Strings.BookSearchLatLngPoint;
                    ShowActionConfirm = true;
                })
                .OnComplete(response =>
                {
                    if (requestId != _addressRequestId) return;
                    var address = UiUtils.GetAddress(response);
                    // A blank address from UiUtils.GetAddress is replaced with the PinPoint text.
                    GymAddress = string.IsNullOrWhiteSpace(address) ? Strings.PinPoint : address;
                    ShowActionConfirm = true;
                }) ;
        }
    }
}
