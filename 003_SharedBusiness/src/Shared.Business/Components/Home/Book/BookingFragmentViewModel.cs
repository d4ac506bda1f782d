/*
 * Drives the booking screen on the home map. It builds the bound BookingFragmentProperty, chooses
 * the center marker, theme, route and layout-direction helpers, and passes map, address and
 * lifecycle events on to them. The constructor builds the properties and the center marker.
 * UpdateParam then creates the start-loaded process in this class, and SetContent and SizeChanged
 * both call into that process. SetContent rebuilds the booking process, the theme header, the
 * route helper and the top-right view, then applies navigation parameters. Trip data lives in
 * SessionStore.ActiveBooked, and one-time actions are kept as bit flags in _firstState through the
 * extension class at the end.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Components.Home.Book.HowRoute;
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Components.Home.Book.HowTheme;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Core.Binary;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Network;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.Home.Book
{
    public class BookingFragmentViewModel : MainViewModel
    {
        #region Fields

        private LeftToRightView _leftToRightView;

        private CenterImageViewModel _centerMarkerViewModel;

        /// <summary>
        /// Bit set of BookingFragmentFirstState marks, starting at 0. SizeChanged uses PaddingMap
        /// so the first-size map move runs once, and UpdateFromAddress sets AutoMoveLocation.
        /// </summary>
        private int _firstState;

        protected BookingFragmentProcessNone BookingFragmentProcessNone;

        #endregion

        #region Properties

        public BookingProcess BookingProcess { get; set; }

        public CenterImageViewModel CenterMarkerViewModel
        {
            get => _centerMarkerViewModel;
            set => SetProperty(ref _centerMarkerViewModel, value);
        }

        protected BookingFragmentByTheme BookingByTheme { get; set; }

        protected BookingFragmentByRoute BookingByRoute { get; set; }

        public BookingPageConfig BookingConfig { get; }

        public BookingFragmentParam Param { get; set; }

        public BookingFragmentProperty Property { get; set; }

        #endregion

        public BookingFragmentViewModel()
        {
            // Must be set before InitBookingFragmentViewModel, because InitCenterMarker reads
            // BookingConfig.IsMoveMap.
            BookingConfig = ConfigParam.GetBookingPageConfig();
            InitBookingFragmentViewModel();
            LocationUpdateChanged.StartLocationUpdateWhenDisconnect();
        }

        private void InitBookingFragmentViewModel()
        {
            InitBookingFragmentProperty();
            InitCenterMarker(BookingConfig.IsMoveMap);
        }

        protected virtual void InitBookingFragmentProperty()
        {
            var property = new BookingFragmentProperty
            {
                SrcAddressVm = new AddressLayoutViewModel(ShowViewSFromAddress),
                DstAddressVm = InitToAddressVm()
            };
            // Starts hidden. UpdateNotifyContentByRoute shows it once the active route carries
            // notify content.
            var routeNotification = new LabelViewModel((Action)null, 500);
            routeNotification.IsVisible = false;
            property.RouteNotification = routeNotification;
            // The position returned by TapMyLocationExecute is discarded here; only the camera and
            // marker side effects matter on a tap.
            property.MyLocationViewModel = new ViewViewModel(async () =>
            {
                await TapMyLocationExecute();
            }, 500);
            Property = property;
        }

        protected virtual AddressLayoutViewModel InitToAddressVm()
        {
            // The right-hand clear button starts hidden and, when tapped, empties the destination
            // through RightToAddressExecute.
            return new AddressLayoutViewModel(ShowViewSToAddress)
            {
                RightCommand = new DelegateCommand(RightToAddressExecute, 500),
                IsVisibleRight = false
            };
        }

        protected virtual AddressLayoutViewModel InitToAddressVm2()
        {
            return null;
        }

        protected virtual void InitRightToLeftView()
        {
            // The session option picks the mirrored layout, which swaps the sides of the
            // my-location control and the booking button.
            _leftToRightView = SessionStore.Option.IsRight2Left ? new RightToLeftView(this) : new LeftToRightView(this);
            _leftToRightView.SetContent();
        }

        public virtual void InitCenterMarker(bool isMoveMap)
        {
            // When the map can be moved, a center-image marker follows the camera; otherwise a pin
            // model is used. Both go in CenterMarkerViewModel, which also serves as the
            // camera-idle and location-changed handler.
            CenterMarkerViewModel = isMoveMap ? new CenterImageViewModel(this) : new PinModelViewModel(this);
        }

        public void UpdateParam(BookingFragmentParam param)
        {
            // A null param becomes a new Start param, and that constructor also writes Start into
            // ActiveBooked.BookingFragmentByTrip, which resets the session trip state.
            Param = param ?? new BookingFragmentParam(BookingFragmentByTrip.Start);
            InitBookingFragmentNavigate(Param);
        }

        protected virtual void InitBookingFragmentNavigate(BookingFragmentParam param)
        {
            // When the screen comes back with the done-and-load flag, the finished booking is
            // cleared before the start-loaded process is created.
            if (param.State.IsFlag(BookingFragmentByTrip.BackWithDoneStateAndLoad))
            {
                ActiveBooked.ResetWhenFinishBooking();
            }

            InitBookingFragmentProcessStartLoaded();
        }

        protected virtual void InitBookingFragmentProcessStartLoaded()
        {
            // This is the only place in this class that assigns BookingFragmentProcessNone, so
            // SetContent and SizeChanged need UpdateParam to have run first.
            BookingFragmentProcessNone = new BookingFragmentProcessStartLoaded(this);
        }

        protected override void SetContent()
        {
            // Clears the map of earlier markers and drops any car-tracking process before the
            // booking helpers are rebuilt.
            MapManager.Clear();
            MapManager.CompassEnabled = false;
            BookingPageViewModel.ViewCarTcpProcess = null;
            BookingProcess = CreateBookingProcess();
            BookingByTheme = AppThemeConfigUtils.IsDashboard ? new BookingFragmentByThemeOfDashBoard(this) : new BookingFragmentByTheme(this);
            BookingByTheme.SetHeaderView();
            // Must run before InitRightToLeftView, because the layout helper reads
            // Property.BookingButton, which InitBookingByRoute sets.
            UpdateViewWhenChangedRoute();
            InitRightToLeftView();
            BookingFragmentProcessNone.SetContent();
            SetContentByNavigation();
        }

        protected virtual void SetContentByNavigation()
        {
            // If the ConfirmOrder flag is set, the flag is removed and the stored old order is
            // booked again at once. The early return skips the advertise popup and the route
            // notification. BookingByRoute already exists here because SetContent built it
            // earlier.
            var fragmentMap = ParameterStore.Get<FragmentMap>(ParameterStoreKey.FragmentBookingView, false);
            if (BitUtils.IsFlag(fragmentMap, FragmentMap.ConfirmOrder))
            {
                ParameterStore.Remove<FragmentMap>(ParameterStoreKey.FragmentBookingView);
                var oldOrder = ParameterStore.GetAndRemove<ScheduleOrder>(ParameterStoreKey.OldOrder);
                BookingByRoute.BookingTrip(oldOrder);
                return;
            }

            if (ActiveBooked.Route != null)
            {
                if (SessionStore.Option.IsSolsaza)
                {
                    // GetAndRemove makes the popup show once for each time the flag is stored.
                    var showAdvertise = ParameterStore.GetAndRemove<bool>(ParameterStoreKey.BackRouteAdvertisePopup);
                    if (showAdvertise)
                    {
                        BackRouteAdvertisePopup.Show();
                    }
                }
                UpdateNotifyContentByRoute();
            }
        }

        protected virtual void UpdateNotifyContentByRoute()
        {
            // With no label or no notify text, the method returns without touching the label, so
            // it keeps its current visibility and text.
            if (Property.RouteNotification == null || string.IsNullOrWhiteSpace(ActiveBooked.Route?.RouteOption?.NotifyContent))
            {
                return;
            }

            var notifyContent = ActiveBooked.Route.RouteOption.NotifyContent;
            Property.RouteNotification.IsVisible = !string.IsNullOrWhiteSpace(notifyContent);
            if (Property.RouteNotification.IsVisible)
            {
                // The text gets a leading space, so content "Closed" is shown as " Closed".
                Property.RouteNotification.Text = " " + notifyContent;
            }
        }

        protected virtual void InitBookingByRoute()
        {
            // Delivery routes get the multi-order helper when the order-trip config allows several
            // orders, and the single delivery helper otherwise. Every other route type gets the
            // base helper.
            if (RouteUtils.IsDelivery)
            {
                if (ConfigParam.GetOrderTripConfig().IsMultiOrder)
                {
                    BookingByRoute = new BookingFragmentByRouteOfDeliveryMulti(this);
                }
                else
                {
                    BookingByRoute = new BookingFragmentByRouteOfDelivery(this);
                }
            }
            else
            {
                BookingByRoute = new BookingFragmentByRoute(this);
            }
            // The button and shopping card come from the helper just created, so these bindings
            // change whenever the route changes.
            Property.BookingButton = BookingByRoute.BookingButton;
            Property.ShoppingCardView = BookingByRoute.ShoppingCardView;
        }

        public void UpdateEstimateNearTime(int time)
        {
            // Shows the estimate only when it is positive: 7 gives "7", while 0 or -1 gives an
            // empty title.
            Property.BookingButton.Title = time > 0 ? time.ToString() : string.Empty;
        }

        protected virtual void InitTopRightView()
        {
            Property.SelectCompanyButton = NextFragment.BookingTopRightView;
        }

        public void UpdateViewWhenChangedRoute()
        {
            InitBookingByRoute();
            InitTopRightView();
        }

        public override ICameraIdledEvent GetCameraIdledEvent()
        {
            return CenterMarkerViewModel;
        }

        private BookingProcess CreateBookingProcess()
        {
            return new BookingProcess(this);
        }

        /// <summary>
        /// Waits 500 ms before applying padding so the layout can settle. Padding is applied on
        /// every size change, but the process's map move runs only on the first one, guarded by the
        /// PaddingMap flag.
        /// </summary>
        protected override async void SizeChanged(double width, double height)
        {
            await Task.Delay(500);
            PaddingMap(width, height);
            if (BookingFragmentFirstState.PaddingMap.IsFlag(_firstState))
            {
                return;
            }
            BookingFragmentProcessNone.MoveMapWhenSizeChanged();
            BookingFragmentFirstState.PaddingMap.AddFlag(ref _firstState);
        }

        protected virtual void PaddingMap(double width, double height)
        {
            // Only bottom padding is set, at the footer height plus 10: a height of 240 gives a
            // bottom padding of 250.
            MapManager.SetPaddingMap(new Thickness(0, 0, 0, height + 10));
        }

        protected virtual void RenderFooterView()
        {
            BookingByTheme.RenderGrid();
        }

        public override Action<Position> GetActionLocationChanged()
        {
            return CenterMarkerViewModel.GetActionLocationChanged();
        }

        protected virtual void RightToAddressExecute()
        {
            // The callback puts the placeholder prompt back in the destination box once the
            // booking process has cleared the address.
            BookingProcess.ClearDstAddress(() =>
            {
                Property.SetToAddressText(Strings.BookSelectedAddressToBtn);
            });
        }

        protected virtual void ShowViewSFromAddress()
        {
            BookingUtils.SearchFromAddress(UpdateFromAddress);
        }

        protected virtual void UpdateFromAddress(BaAddress address)
        {
            Property.SetFromAddressText(UiUtils.UpdateAddress(address, ""));
            // Marks that the user has chosen a source. The camera then moves to
            // ActiveBooked.SrcAddress and not to the address argument, while the landmark update
            // uses the argument's coordinates.
            BookingFragmentFirstState.AutoMoveLocation.AddFlag(ref _firstState);
            CenterMarkerViewModel.DrawStartMarker(address.Position);
            MapManager.MoveCameraToMyLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, null);
            UpdateLandmarkRouteVehicle(address.Lat, address.Lng);
        }

        protected virtual void ShowViewSToAddress()
        {
            BookingUtils.SearchToAddress(UpdateToAddress, FavoriteSearch.None);
        }

        /// <summary>
        /// With GPS off, it opens location settings and returns the stored source position.
        /// Otherwise it turns the camera toward the source, then takes the cached current location.
        /// If that is the origin, it waits for a fresh fix and caches it. If both are the origin,
        /// the source position is used.
        /// </summary>
        protected virtual async Task<Position> TapMyLocationExecute()
        {
            Logger.Debug((object)"TapMyLocationExecute BearCamera >>>", null);
            var gpsEnabled = await FuseLocationService.EnableGps();
            if (!gpsEnabled)
            {
                FuseLocationService.OpenLocationSettings();
                return ActiveBooked.SrcAddress.Position;
            }

            await MapManager.BearCamera(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, null);
            var position = ActiveBooked.SrcAddress.Position;
            if (!PositionExtender.IsOrigin(SessionStore.CurrentLocation))
            {
                position = SessionStore.CurrentLocation;
            }
            else
            {
                var location = await FuseLocationService.GetLocationWaitingAsync(null);
                if (!PositionExtender.IsOrigin(location))
                {
                    position = new Position(location.Latitude, location.Longitude);
                    SessionStore.CurrentLocation = position;
                }
            }

            Logger.Debug("TapMyLocationExecute BookingPageViewModel.MapZoom >>>", BookingPageViewModel.MapZoom, null);
            CenterMarkerViewModel.TapMyLocationExecute(position, BookingPageViewModel.MapZoom);
            return position;
        }

        public void UpdateRouteBySourceAdd(double lat, double lng)
        {
            // RenderFooterView is passed as the callback, so the footer grid is re-rendered when
            // the route helper calls it back.
            BookingByRoute.UpdateRouteBySourceAdd(lat, lng, RenderFooterView);
        }

        public bool UpdateLandmarkRouteVehicle(double lat, double lng)
        {
            // A failed update hides the step content, and a success re-renders the footer through
            // the theme helper. The result goes back to the caller.
            var updated = BookingByRoute.UpdateLandmarkRouteVehicle(lat, lng);
            if (!updated)
            {
                Property.ShowStepContent = false;
            }
            else
            {
                RenderFooterView();
            }
            return updated;
        }

        public override bool OnBackButtonPressed()
        {
            return BookingByTheme.OnBackButtonPressed();
        }

        public void ShowAlertView(BookHomeViewType type)
        {
            // Any non-default view type enables support, and the default type disables it.
            Property.IsSupport = type != default(BookHomeViewType);
        }

        public override INetworkConnectionState GetNetworkConnectionState()
        {
            // The booking process doubles as the network connection state handler for this screen.
            return BookingProcess;
        }

        public void UpdateRecentAddress(AddressHistory addressHistory)
        {
            if (addressHistory == null)
            {
                return;
            }

            // Builds the destination from the history entry and draws its marker. Unlike
            // UpdateToAddress, it does not start BookingTrip.
            ActiveBooked.DstAddress = new BaAddress
            {
                Name = addressHistory.AddressName,
                FormattedAddress = addressHistory.FormatAddress,
                Lat = addressHistory.AddressLatitude,
                Lng = addressHistory.AddressLongitude
            };
            Property.SetToAddressText(UiUtils.UpdateAddress(ActiveBooked.DstAddress, ""));
            MapManager.DrawEndMarker(ActiveBooked.DstAddress, null, null);
        }

        public virtual void UpdateToAddress(BaAddress address)
        {
            Property.SetToAddressText(UiUtils.UpdateAddress(address, ""));
            MapManager.DrawEndMarker(address, null, null);
            // A null old order asks the route helper to book a new trip to the chosen destination.
            BookingByRoute.BookingTrip(null);
        }

        public override void OnAppearView()
        {
            BookingProcess.OnAppearView();
        }

        public override void OnDisappearView()
        {
            BookingProcess.OnDisappearView();
        }

        /// <summary>
        /// Default layout: the my-location control at the start and the booking button at the end.
        /// RightToLeftView overrides SetContent to mirror both. Property must already have
        /// BookingButton set.
        /// </summary>
        private class LeftToRightView
        {
            protected BookingFragmentViewModel ViewModel { get; }

            public BookingFragmentProperty Property => ViewModel.Property;

            public LeftToRightView(BookingFragmentViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual void SetContent()
            {
                Property.MyLocationViewModel.HorizontalOptions = LayoutOptions.StartAndExpand;
                Property.BookingButton.HorizontalOptions = LayoutOptions.EndAndExpand;
            }
        }

        private class RightToLeftView : LeftToRightView
        {
            public RightToLeftView(BookingFragmentViewModel viewModel) : base(viewModel)
            {
            }

            public override void SetContent()
            {
                Property.MyLocationViewModel.HorizontalOptions = LayoutOptions.EndAndExpand;
                Property.BookingButton.HorizontalOptions = LayoutOptions.StartAndExpand;
            }
        }
    }

    /// <summary>
    /// Thin wrappers that turn a BookingFragmentFirstState into its int value for BitUtils. AddFlag
    /// and RemoveFlag write the new set back through the ref argument and also return it.
    /// </summary>
    public static class BookingFragmentFirstStateExtender
    {
        public static bool IsFlag(this BookingFragmentFirstState value, int state)
        {
            return BitUtils.IsFlag(state, (int)value);
        }

        public static int AddFlag(this BookingFragmentFirstState mark, ref int state)
        {
            state = BitUtils.AddFlag(state, (int)mark);
            return state;
        }

        public static int RemoveFlag(this BookingFragmentFirstState mark, ref int state)
        {
            state = BitUtils.RemoveFlag(state, (int)mark);
            return state;
        }
    }
}
