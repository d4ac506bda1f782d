/*
 * Runs the home booking page, which shows one active step view model at a time in StepContent. It
 * forwards lifecycle, location, GPS, camera-idle, connectivity, back-press and activity-result
 * events to that step. On creation it picks one of three screens: view-car when a booking is
 * active, confirm when a stored fragment flag asks for it, otherwise booking. UpdateMapInfo must
 * run before OnCreateView, because OnCreateView subscribes to events on MapManager. Back presses
 * go to the header, then the active step, then a press-twice-to-exit check with a 2-second window.
 */
#region

using System;
using System.Collections.Generic;
using System.Timers;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main.Fcm;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Core;
using Shared.Core.Binary;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Network;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Color = Xamarin.Forms.Color;

#endregion

namespace Shared.Business.Components.Home.Main
{
    public class BookingPageViewModel : ViewModel, IPageViewModel
    {
        /// <summary>
        /// The grid currently shown; ShowView replaces it.
        /// </summary>
        private MainGrid _stepContent;
        /// <summary>
        /// True for 2 seconds after a back press that nothing else handled; a second press in that
        /// window is let through.
        /// </summary>
        private bool _isExitApp;

        /// <summary>
        /// Header
        /// </summary>
        public HeaderHomeViewModel Header { get; set; }

        public MainGrid StepContent
        {
            get => _stepContent;
            set => SetProperty(ref _stepContent, value);
        }

        /// <summary>
        /// Trạng thái hiển thị hoặc no đối với chế độ hiển thị khi offline hoặc khi bật tắt gps.
        /// </summary>
        public HomeTopAlert HomeTopAlert { get; set; }

        /// <summary>
        /// Null until the first ShowView call, which is why every forward uses ?.
        /// </summary>
        public MainViewModel ActiveFragmentViewModel { get; set; }

        public NextFragment NextFragment { get; }

        public MapManager MapManager { get; set; }

        public double MapZoom { get; set; }

        public ViewCarTcpProcess ViewCarTcpProcess { get; set; }

        /// <summary>
        /// Read from the session store on each access, so resets there are seen at once.
        /// </summary>
        protected ActiveBookedStore ActiveBooked => Storage.SessionStore.ActiveBooked;

        public BookingPageProperty Property { get; set; }

        public BookingPageViewModel()
        {
            // Set before the virtual header init and before any derived constructor body, which
            // may read Property.SafeAreaThickness.
            Property = new BookingPageProperty().Init();
            InitHeaderHomeViewModel();

            // These singleton callbacks are assigned rather than added, so the most recently
            // constructed page receives them.
            LocationUpdateChanged.Current.GpsConnectionState = OnGpsConnectionState;
            // A location change reaches the active step only if that step supplies a handler.
            LocationUpdateChanged.Current.OnLocationChanged = position => { ActiveFragmentViewModel?.GetActionLocationChanged()?.Invoke(position); };
            HomeTopAlert = new HomeTopAlert
            {
                BgColor = Colors.ColorBlackFull,
                TextColor = Color.White,
                IsVisible = false
            };

            NextFragment = PageMap.NavigationNextPage.GetBookNextFragment(this);
        }

        protected virtual void InitHeaderHomeViewModel()
        {
            Header = new HeaderHomeViewModel
            {
                Title = CoreStore.Current.AppName,
                OnBackPressed = delegate
                {
                    OnBackButtonPressed();
                }
            };
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            // Because the method is async void, callers do not wait, and the steps after this
            // await run only once the popup is dismissed.
            UiUtils.UpdateToken();
            await LfPopupPage.DismissAsync();
            RegisterEnableNetWork();
            MainStore.Init();
            // Removing before adding keeps repeated OnCreateView calls from subscribing twice;
            // MapManager must already be set by UpdateMapInfo.
            MapManager.MapView.CameraIdled -= MapViewOnCameraIdled;
            MapManager.MapView.CameraIdled += MapViewOnCameraIdled;
            
            if (!string.IsNullOrWhiteSpace(ActiveBooked.BookCode))
            {
                var bookId = NotificationRecvUtils.GetBookId(CoreStore.Current.NotificationEventArgs);
                // If the notification that opened the app refers to the current booking code,
                // ignoring case, the booking is reset and its history cleared before
                // NavigateFragment checks HasBook.
                if (ActiveBooked.BookCode.Equals(bookId, StringComparison.CurrentCultureIgnoreCase))
                {
                    ActiveBooked.ResetWhenFinishBooking();
                    Storage.Dao.BookedHistoryDao.DeleteAll();
                }
            }

            NavigateFragment();
        }

        private void NavigateFragment()
        {
            
            // Order matters: an active booking wins over a stored confirm request, and booking is
            // the fallback.
            if (ActiveBooked.HasBook())
            {
                ShowViewCarFragment();
                return;
            }

            var fragmentMap = ParameterStore.Get<FragmentMap>(ParameterStoreKey.FragmentBookingView);

            if (fragmentMap.IsFlag(FragmentMap.ConfirmHome))
            {
                // The stored request is removed before use, so the confirm screen appears once and
                // later creations fall through.
                ParameterStore.Remove<FragmentMap>(ParameterStoreKey.FragmentBookingView);
                ShowConfirmFragment(fragmentMap);
                return;
            }

            ShowBookingFragment();

        }

        private void ShowViewCarFragment()
        {
            // The delivery route is set only when an order trip exists; otherwise the route is
            // left as it was.
            if (ActiveBooked.OrderTrip != null)
            {
                NextFragment.SetDeliveryRoute(this);
            }

            NextFragment.ShowViewCarFragment(this);
        }

        private void ShowConfirmFragment(FragmentMap fragmentMap)
        {
            NextFragment.SetTaxiRoute(this);

            // The History flag selects TakeOrder; without it the confirm screen starts at Start.
            var bookingFragmentParam = new BookingFragmentParam(fragmentMap.IsFlag(FragmentMap.History) ? BookingFragmentByTrip.TakeOrder : BookingFragmentByTrip.Start);
            var confirmParam = new ConfirmFragmentParam
            {
                BackToDashboard = true
            };

            NextFragment.ShowConfirmFragment(bookingFragmentParam, confirmParam);

        }

        protected virtual void ShowBookingFragment()
        {
            // With no route yet but a usable source address, the booking is filled from the source
            // coordinates.
            if (ActiveBooked.Route == null && ActiveBooked.SrcAddress != null && ActiveBooked.SrcAddress.IsAvailableLocation())
            {
                ActiveBooked.UpdateFullByLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            }

            if (RouteUtils.IsDelivery)
            {
                NextFragment.SetDeliveryRoute(this);
            }
            else
            {
                NextFragment.SetTaxiRoute(this);
            }

            NextFragment.ShowBookingFragment(new BookingFragmentParam(BookingFragmentByTrip.Start));
        }

        /// <summary>
        /// Fire-and-forget: callers return before the news check finishes.
        /// </summary>
        protected async void CheckPopupNews()
        {
            await UiUtils.CheckPopupNews();
        }

        public void UpdateMapInfo(MapView mapView)
        {
            // The zoom config holds a value per platform, and only the one for the running
            // platform is kept.
            var zoom = ConfigParam.GetMapJsonObj<ZoomMap>("ZOOM_MAP");
            MapZoom = Shared.Core.Utilities.Utils.iOS ? zoom.iOS : zoom.Android;

            // Requires ActiveBooked.SrcAddress to be set.
            mapView.InitialPosition = new Position(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            mapView.InitialZoom = MapZoom;

            // This is the manager OnCreateView later subscribes to for camera-idle events.
            MapManager = mapView.MapManager;

            var bookingPageConfig = ConfigParam.GetBookingPageConfig();

            MapManager.SetMyLocationEnabled(bookingPageConfig.IsMyLocationEnabled);
        }

        public override void AfterNewNavigationPage()
        {
            MainThread.BeginInvokeOnMainThread(delegate
            {
                // Runs on the main thread; of the notification types, only UpdateSenderFee causes
                // navigation, to the history page.
                NotificationRecvUtils.Load(CoreStore.Current.NotificationEventArgs, true, (type, o) =>
                {
                    if (type == NotificationType.UpdateSenderFee)
                    {
                        PageMap.ShowHistoryPage();
                    }
                });
            });
        }

        private void MapViewOnCameraIdled(object sender, CameraIdledEventArgs e)
        {
            // Events without a position are dropped before reaching the step.
            if (e?.Position == null)
            {
                return;
            }

            ActiveFragmentViewModel?.GetCameraIdledEvent()?.CameraIdled(e.Position);
        }

        private void RegisterEnableNetWork()
        {
            Connectivity.ConnectivityChanged -= OnConnectivityChanged;
            Connectivity.ConnectivityChanged += OnConnectivityChanged;
            // Only an offline start is reported at once; when already online, nothing fires until
            // the next connectivity change.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                ConnectivityChanged(Connectivity.NetworkAccess.Convert());
            }
        }

        private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs args)
        {
            ConnectivityChanged(args.NetworkAccess.Convert());
        }

        public override void OnDestroy()
        {
            // Unsubscribes from the static connectivity event so it stops calling this page.
            Connectivity.ConnectivityChanged -= OnConnectivityChanged;
            base.OnDestroy();
        }

        public override void OnAppearView()
        {
            base.OnAppearView();
            // Each time the page appears, the alert shows the current client status, whether or
            // not it changed.
            HomeTopAlert.UpdateLocationStatus(FuseLocationService.Current.ClientStatus);

            ActiveFragmentViewModel?.OnAppearView();
        }

        public override void OnDisappearView()
        {
            ActiveFragmentViewModel?.OnDisappearView();
            base.OnDisappearView();
        }

        public void ConnectivityChanged(NetworkStatus state)
        {
            Logger.Debug($"OnNetworkConnectionState state => {state}");
            HomeTopAlert.UpdateEnableNetState(state);
            // Every status other than Connected is passed to the step as disabled.
            if (state == NetworkStatus.Connected)
            {
                ActiveFragmentViewModel?.GetNetworkConnectionState()?.OnEnableNetState();
            }
            else
            {
                ActiveFragmentViewModel?.GetNetworkConnectionState()?.OnDisableNetState();
            }
        }

        /// <summary>
        /// GPS Enable/Disable event
        /// </summary>
        /// <param name="what"></param>
        /// <param name="status"></param>
        public void OnGpsConnectionState(int what, FuseLocationStatus status)
        {
            // Repeated statuses are dropped using the value kept in MainStore, so the alert and
            // step see only changes.
            if (MainStore.FuseLocationConnection == status)
            {
                return;
            }

            MainStore.FuseLocationConnection = status;
            HomeTopAlert.UpdateLocationStatus(status);

            ActiveFragmentViewModel?.OnGpsConnectionState(what, status);
        }

        public override bool OnBackButtonPressed()
        {
            Logger.Debug(GetType().Name + " == OnBackButtonPressed");
            if (Header.TapBackButtonPressed())
            {
                return true;
            }

            return BackButtonPressed();
        }

        public bool BackButtonPressed()
        {
            // True means the active step consumed the press.
            var result = ActiveFragmentViewModel != null && ActiveFragmentViewModel.BackButtonPressed();

            if (result)
            {
                return true;
            }

            // The first unhandled press shows the toast, then returns the just-set true, consuming
            // the press. A second press within 2 seconds returns false, so the press is not
            // consumed.
            if (!_isExitApp)
            {
                ShowAlertWhen2Back();
                return _isExitApp;
            }
            
            return false;
        }

        private void ShowAlertWhen2Back()
        {
            Toast.Show(Resources.Strings.ExitAppAlert, ToastDuration.Long);
            _isExitApp = true;
            
            // Presses at 0 s and 1.5 s give false on the second; presses at 0 s and 3 s give the
            // toast again, since the flag was reset at 2 s.
            new Timer().PostDelayed(() =>
            {
                _isExitApp = false;
            }, 2000);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            ActiveFragmentViewModel?.OnActivityResult(requestCode, resultCode, data);
        }

        public void ShowView(MainGrid grid, Action<MainViewModel> onLoadedView = null)
        {
            try
            {
                // The outgoing step is told it is being replaced before the new one takes its
                // place.
                ActiveFragmentViewModel?.OnReplace();
                // The grid's BindingContext must be a MainViewModel.
                ActiveFragmentViewModel = grid.BindingContext.CastObject<MainViewModel>();
                ActiveFragmentViewModel.OnLoadedView = onLoadedView;
                ActiveFragmentViewModel.BookingPageViewModel = this;
                StepContent = grid;
                // The grid is tagged with the step's ControllerId after the step is wired to this
                // page.
                StepContent.ControllerId = (int)ActiveFragmentViewModel.ControllerId;
                Logger.Debug(" ShowView =>> " + ActiveFragmentViewModel.GetType().Name);
                // Attach runs last, once OnLoadedView, the back-reference and StepContent are all
                // set.
                ActiveFragmentViewModel?.OnAttachView();
            }
            catch (Exception e)
            {
                Logger.WriteFile("ShowView Attach Exception=>>", e);
                // The exception is logged to file and rethrown, so the caller still sees the
                // failure.
                throw;
            }
        }

        public void UpdateChangeData(UpdateChangeIndex index, object o = null)
        {
            // Dropped silently when no step is active.
            ActiveFragmentViewModel?.UpdateChangeData(index, o);
        }
    }
}
