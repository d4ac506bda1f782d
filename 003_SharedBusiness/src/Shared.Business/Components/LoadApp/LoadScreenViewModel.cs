/*
 * Drives app start-up: a permission step, then a local SQLite migration, a network check, an
 * optional gateway-domain check, and a reference-data sync that sends the locally stored version
 * numbers and saves whatever tables the server returns. The nested sync classes send a V6 request
 * first and fall back to the V5 request in the base class if it fails; both completion paths write
 * the tables, persist the updated VersionData and call back into SyncDataSuccess. SyncDataSuccess
 * turns the stored landmarks, routes and vehicle types into region maps on SessionStore, restores
 * an unfinished booking, and hands off to the partner-specific loader to choose the next page.
 * Shared state lives in SessionStore, SharedCache and the Waiting overlay, which the steps show
 * and hide as they go. Any sync failure clears the stored versions, shows a restart/finish dialog
 * and reports the error to the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Register;
using Shared.Business.Config;
using Shared.Business.GetWay;
using Shared.Business.Models;
using Shared.Business.PartnerComponents.CalviRio;
using Shared.Business.PartnerComponents.JalbeTor;
using Shared.Business.PartnerComponents.JalbeTor2023;
using Shared.Business.PartnerComponents.GalteTix;
using Shared.Business.PartnerComponents.CynoVan;
using Shared.Business.Resources;
using Colors = Shared.Business.Resources.Colors;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Storage.SQLiteMigrate;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Http.AlteTra;
using Shared.Connect.Http.Core;
using Shared.Connect.Http.Sync;
using Shared.Connect.Http.Sync.Model;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.FcmApns;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Shared.Data;
using Newtonsoft.Json;
using Realms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.LoadApp
{
    /// <summary>
    /// The nested sync classes reach back into this class's private members (ShowSyncError,
    /// SyncDataSuccess, _loadScreenByPartner), so those members are part of the start-up chain even
    /// though they are private.
    /// </summary>
    public class LoadScreenViewModel : Base.BaseViewModel
    {
        /// <summary>
        /// The start-up chain begins here: HandlePermissionsStateSuccess is only reached through
        /// this helper's OnAppearView or its Granted callback.
        /// </summary>
        private readonly LoadScreenStoragePermission _permission;

        public ImageViewModel LogoViewModel { get; set; }

        /// <summary>
        /// Built lazily on the first sync error and reused, so later errors check IsShowing on the
        /// same instance instead of stacking new dialogs.
        /// </summary>
        private AbstractPopup _popupPageError = null;

        /// <summary>
        /// Built once by ShowNextPage and reused in the same way as _popupPageError, so repeated
        /// GPS failures never open a second dialog.
        /// </summary>
        private AbstractPopup _popupEnableGps = null;

        /// <summary>
        /// Overlay shown while syncing; each path that ends in a dialog or in navigation hides it
        /// again first.
        /// </summary>
        public ViewViewModel Waiting { get; set; }

        /// <summary>
        /// Chosen once in the constructor; supplies the gateway flag, the version numbers sent to
        /// the server, the source-address update and the final next-page decision.
        /// </summary>
        private readonly LoadScreenByRalririx _loadScreenByPartner;

        public LoadScreenViewModel()
        {
            // Must run before SessionStore.Option is read below to pick the partner loader.
            SessionStore.Init();

            LogoViewModel = Constants.LoadScreenImage;

            _permission = new LoadScreenStoragePermission(this);

            Waiting = new ViewViewModel {IsVisible = false, BgColor = Colors.Primary};

            // When IsTaxiG7 is set the G7 loader is used; it is assignable to the
            // LoadScreenByRalririx field, so every call below goes through that shared API.
            _loadScreenByPartner = SessionStore.Option.IsTaxiG7 ? new LoadScreenByG7(this) : new LoadScreenByRalririx(this);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();

            // Cleared before any data loads, so nothing from an earlier order session is carried
            // into the restored booking.
            OrderStore.Clear();

            // The first launch uses LoadResourceConfig and later launches use LoadDefaultConfig;
            // LoadSyncData calls LoadDefaultConfig again once the synced settings are in the
            // database.
            if (VersionTracking.IsFirstLaunchEver)
            {
                ConfigParam.LoadResourceConfig();
            }
            else
            {
                ConfigParam.LoadDefaultConfig();
            }

            // Called directly so the permission step also runs on first creation; it runs again
            // each time the view reappears.
            OnAppearView();
        }

        public override void OnAppearView()
        {
            _permission.OnAppearView();
        }

        /// <summary>
        /// Code 3 matches the OpenWifiSettings(3) call in SyncDataWithNet, so coming back from
        /// Wi-Fi settings retries the sync; code 7 starts location updates and resumes
        /// ShowNextPage; other codes are ignored.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode,
            Dictionary<string, object> data = null)
        {
            if (requestCode == 7)
            {
                await LocationUpdateChanged.StartLocationUpdateWhenEnableGps();

                ShowNextPage();
            }
            else if (requestCode == 3)
            {
                SyncDataWithNet();
            }
        }

        #region Permission Callback

        /// <summary>
        /// Reached only after storage permission is granted or the request is skipped, so the
        /// logger is set up only once it may write its file; the resolved path is written back into
        /// SharedCache.LogFileName.
        /// </summary>
        private async void HandlePermissionsStateSuccess()
        {
            Logger.Initialize(Strings.LogFolder, SharedCache.LogFileName, true);
            SharedCache.LogFileName = Logger.GetFilePath();

            // The notification permission result is not checked, so a denial does not block
            // start-up.
            await NotificationDependencyService.Current.RequestUserNotificationPermissionAsync();

            SyncDataWithNet();
        }

        #endregion

        #region Sync Data

        /// <summary>
        /// Entry point of the sync, also used as the retry callback from the no-network dialog and
        /// from OnActivityResult; the migration therefore runs again on each retry.
        /// </summary>
        private async void SyncDataWithNet()
        {
            // Runs before any DAO read below, so every later query sees the migrated schema.
            SqLiteHelper.Migrate();

            // With no network the dialog's accept button checks again: if the connection is back
            // it retries immediately, otherwise it opens Wi-Fi settings with code 3. The cancel
            // button offers a call popup that has SyncDataWithNet as its callback.
            if (!Utils.IsNetConnected())
            {
                await LfPopupPage.DismissAll();

                await PairDialog.Get().SetMessage(Strings.NotNetwork)
                    .SetAcceptLabel(Core.Resources.Strings.BtnSetting)
                    .SetAcceptAction(async a =>
                    {
                        if (Utils.IsNetConnected())
                        {
                            SyncDataWithNet();
                        }
                        else
                        {
                            NativeHelperService.Current.OpenWifiSettings(3);
                        }
                    })
                    .SetCancelLabel(Strings.BtnCall)
                    .SetCancelAction(a => { PageMap.ShowCallPopup(SyncDataWithNet); })
                    .Show();

                // Returns before Waiting is shown, so the overlay never covers the no-network
                // dialog.
                return;
            }

            Waiting.IsVisible = true;

            // True when a stored AppId exists and differs from the running package, e.g. AppId
            // "a.b" under package "c.d"; an empty or whitespace AppId counts as false.
            var isGateWay =
                !string.IsNullOrWhiteSpace(SharedCache.AppId) && !SharedCache.AppId.Equals(AppInfo.PackageName);

            // && binds tighter than ||, so this reads (partner gateway enabled and IsBaGateWay) or
            // isGateWay or test server; any one of the three is enough to route through
            // CheckGateWay.
            if (_loadScreenByPartner.IsEnableGateWay && SessionStore.Option.IsBaGateWay || isGateWay ||
                SharedCache.IsUseServerTest)
            {
                CheckGateWay();
            }
            else
            {
                // Without a gateway the stored hosts are removed, so SetMinorHost finds no
                // CompanyMinor entry and the default domain and colours stay in place.
                HostRealmDao.RemoveAll();

                await SyncData();
            }
        }

        private void CheckGateWay()
        {
            // When the gateway reports a domain change, the saved versions are deleted so the sync
            // request is not built from version numbers that belong to the previous domain; either
            // way, SyncData runs next.
            GateWayProcess.CheckGateWay(async isChanged =>
            {
                if (isChanged)
                {
                    VersionDataDao.DeleteAll();

                    Logger.Debug("Đã xóa version đồng bộ khi chuyển domain");
                }

                await SyncData();
            });
        }

        /// <summary>
        /// Applies the CompanyMinor host entry if one exists: it registers its TCP/HTTP/web domains
        /// and overrides the primary colour, secondary colour and app name when each is non-blank.
        /// Blank fields keep their current values.
        /// </summary>
        private void SetMinorHost()
        {
            var hashMap = HostRealmDao.GetDictionary();

            var hostRealm = hashMap.TryGet(HostRealmKey.CompanyMinor);

            if (hostRealm != null)
            {
                SessionStore.RegistryMinorDomain(hostRealm.TcpDomain, hostRealm.TcpPort, hostRealm.HttpDomain,
                    hostRealm.WebDomain);

                if (!string.IsNullOrWhiteSpace(hostRealm.PrimaryColor))
                {
                    // The primary colour also sets the status bar, and it is stored in
                    // ResValue.Primary for resource lookups.
                    var color = Color.FromHex(hostRealm.PrimaryColor);
                    NativeHelperService.Current.SetStatusBarColor(color);
                    ResValue.Add(ResValue.Primary, color);
                }


                if (!string.IsNullOrWhiteSpace(hostRealm.SecondColor))
                {
                    var color = Color.FromHex(hostRealm.SecondColor);
                    ResValue.Add(ResValue.Second, color);
                }

                if (!string.IsNullOrWhiteSpace(hostRealm.AppName))
                {
                    CoreStore.Current.AppName = hostRealm.AppName;
                    ResValue.Add(ResValue.AboutCopyright, $"©2021 {hostRealm.AppName}");
                }
            }

            // Set after the overrides above, so Waiting picks up whatever Colors.Primary returns
            // at this point.
            Waiting.BgColor = Colors.Primary;
            Logger.WriteFile($"Package: {AppInfo.PackageName} : {VersionTracking.CurrentVersion}({VersionTracking.CurrentBuild})");
            Logger.WriteFile(
                $"Domain = {SessionStore.Net.IpAddress} : {SessionStore.Net.Port}");
        }

        /// <summary>
        /// Order: location updates start only if permission is already held (nothing is requested
        /// here), then the host is applied so the sync uses the right domain, then the app version
        /// is sent, then the V6 sync runs.
        /// </summary>
        private async Task SyncData()
        {
            var isLocationPermission = await PermissionUtils.IsLocationPermission();

            if (isLocationPermission) await LocationUpdateChanged.StartLocationUpdateWhenEnableGps();

            SetMinorHost();

            UiUtils.SendVersionApp();

            // The V6 request falls back to the V5 request in LoadScreenSyncData on error; see
            // LoadScreenSyncDataV6.Sync.
            await new LoadScreenSyncDataV6(this).Sync();
        }

        /// <summary>
        /// Called by both completion handlers after the tables and versions are saved; any
        /// exception thrown while loading or navigating is reported as DataError through
        /// ShowSyncError, which also clears the stored versions.
        /// </summary>
        private async Task SyncDataSuccess(VersionData mVersionData)
        {
            try
            {
                Log("VersionData", mVersionData);

                // Falls back to a new User when the table is empty, so IsRegister and the partner
                // loader always get a non-null user.
                SessionStore.User = UserDao.GetLastOrDefault() ?? new User();

                Log("User", SessionStore.User);

                await LoadSyncData();

                Waiting.IsVisible = false;

                // Must come before the partner's ShowNextPage so that PageMap.NavigationNextPage
                // is already set when navigation happens.
                InitNextPage();

                _loadScreenByPartner.ShowNextPage(SessionStore.User);
            }
            catch (Exception e)
            {
                ShowSyncError(e.Message, SyncErrorType.DataError);
            }
        }

        /// <summary>
        /// Public so the partner loader and OnActivityResult can resume here. A registered user
        /// needs location permission and GPS before reaching the main booking page; an unregistered
        /// user goes to registration.
        /// </summary>
        public async void ShowNextPage()
        {
            Waiting.IsVisible = false;

            if (SessionStore.User.IsRegister())
            {
                var isLocationPermission = await PermissionUtils.IsLocationPermission();
                if (!isLocationPermission)
                {
                    // Without location permission only the alert page is shown; GPS is not checked
                    // and the main page is not opened.
                    PageMap.ShowAlertLocationPermissionPage();
                    return;
                }

                var gpsStatus = await FuseLocationService.EnableGps();

                if (!gpsStatus)
                {
                    // The accept action checks GPS again: if it is now on, location updates start
                    // and the main booking page opens; otherwise the location settings open. The
                    // cancel action restarts the app. Background taps do not close it.
                    _popupEnableGps ??= PairDialog.Get()
                        .SetCloseWhenBackgroundIsClicked(false)
                        .SetMessage(Strings.GpsNotEnabled)
                        .SetCancelLabel(Strings.BtnRestart)
                        .SetCancelAction(a => { UiUtils.RestartApp(); })
                        .SetAcceptLabel(Core.Resources.Strings.BtnSetting)
                        .SetAcceptAction(async page =>
                        {
                            var gpsStatus = await FuseLocationService.EnableGps();

                            if (gpsStatus)
                            {
                                await LocationUpdateChanged.StartLocationUpdateWhenEnableGps();
                                PageMap.ToMainBooking();
                            }
                            else
                            {
                                FuseLocationService.OpenLocationSettings();
                            }
                        });

                    // If this dialog is already up, it is left as is instead of being dismissed
                    // and shown again.
                    if (LfPopupPage.IsShowing(_popupEnableGps)) return;

                    await LfPopupPage.DismissAll();

                    await _popupEnableGps.Show();

                    return;
                }

                PageMap.ToMainBooking();
            }
            else
            {
                RegisterUtils.ShowRegister();
            }
        }

        /// <summary>
        /// The first matching theme wins, so the order matters: for example, IsJalbeTor2023 is
        /// tested before IsJalbeTor, so if both were true the 2023 navigator is used. IsTeldaVio
        /// maps to the G7 navigator and IsCynoVan to the Xt navigator; no match gives the default.
        /// </summary>
        private void InitNextPage()
        {
            if (AppThemeConfigUtils.IsGalteTix)
            {
                PageMap.NavigationNextPage = new NavigationNextPageByGalteTix();
            }
            else if (AppThemeConfigUtils.IsJalbeTor2023)
            {
                PageMap.NavigationNextPage = new NavigationNextPageByJalbeTor2023();
            }
            else if (AppThemeConfigUtils.IsJalbeTor)
            {
                PageMap.NavigationNextPage = new NavigationNextPageByJalbeTor();
            }
            else if (AppThemeConfigUtils.IsTeldaVio)
            {
                PageMap.NavigationNextPage = new NavigationNextPageOfG7();
            }
            else if (AppThemeConfigUtils.IsCynoVan)
            {
                PageMap.NavigationNextPage = new NavigationNextPageOfXt();
            }
            else
            {
                PageMap.NavigationNextPage = new NavigationNextPage();
            }
        }

        /// <summary>
        /// Clears the stored versions, hides the overlay and shows the error dialog. Because of
        /// ??=, the dialog text comes from the description of the first call that builds it.
        /// Tapping the title opens the developer page; accept restarts the app and cancel stops it.
        /// </summary>
        private async void ShowSyncError(string response, SyncErrorType syncErrorType, string description = null)
        {
            Waiting.IsVisible = false;

            VersionDataDao.DeleteAll();

            _popupPageError ??= PairDialog.Get()
                .SetCloseWhenBackgroundIsClicked(false)
                .SetTitle(Strings.Alert)
                .SetTitleAction(popup => { PageMap.ToDeveloper(); })
                .SetMessage(description ?? Strings.SyncDataFail)
                .SetAcceptLabel(Strings.BtnRestart)
                .SetAcceptAction(a => { UiUtils.RestartApp(); })
                .SetCancelLabel(Strings.BtnFinish)
                .SetCancelAction(a => { NativeHelperService.StopApp(); });

            // Returning here also skips SendError, so errors raised while the dialog is already
            // visible are not reported.
            if (LfPopupPage.IsShowing(_popupPageError)) return;

            await LfPopupPage.DismissAll();

            await _popupPageError.Show();

            // Reported after the dialog is shown, so the user sees the error without waiting on
            // the network call.
            SendError(response, syncErrorType, description);
        }

        /// <summary>
        /// Reads the phone from the last stored user, or from a new User if there is none. Failures
        /// of this report are swallowed so they cannot trigger another error dialog.
        /// </summary>
        private async void SendError(string response, SyncErrorType syncErrorType, string description = "")
        {
            var user = UserDao.GetLastOrDefault() ?? new User();

            var request = new SyncErrorRequest
            {
                PhoneNumber = user.Phone,
                Response = response,
                SyncErrorType = syncErrorType,
                Description = description
            };

            await new SyncErrorController().OnSubscribe(request).OnError((i, errorResponse) =>
                {
                    // ignored
                })
                .OnComplete();
        }

        private async Task LoadSyncData()
        {
            try
            {
                // Records the highest BusinessVersion enum value as the library version; any
                // failure here is ignored and loading continues.
                SharedCache.LibVersionApp = new PreferenceVersionApp
                {
                    LibVersion = (int) EnumExtender.Last<BusinessVersion>()
                };
            }
            catch (Exception)
            {
                // ignored
            }

            // Reload Load Config
            ConfigParam.LoadDefaultConfig();
            // Style config is reset after the config reload so it reflects the settings that were
            // just synced.
            AppThemeConfigUtils.ResetAppStyleConfig();

            // Companies and VehicleTypes are loaded first because the region building below
            // searches both lists.
            SessionStore.Current.Companies = CompanyDao.All();
            SessionStore.Current.VehicleTypes = VehicleTypeDao.All();

            var landmarkList = LandmarkDao.All();

            var routeList = RouteDao.All()?.ToList();

            var routeVehicleList = RouteVehicleDao.All();

            // Keyed by LandmarkId; becomes SessionStore.Current.Regions once every landmark has
            // been processed.
            var hashMap = new Dictionary<int, RegionArea>();

            foreach (var result in landmarkList)
            {
                // Null entries in the landmark list are skipped.
                if (result == null) continue;

                var regionArea = new RegionArea(result)
                {
                    Routes = routeList.Where(route => route.LandmarkId == result.LandmarkId)
                        .ToList()
                };

                // Landmarks with no routes are skipped and never added to the map.
                if (regionArea.Routes == null || !(regionArea.Routes.Count > 0)) continue;
                {
                    // If no route is active, the first route in database order (before sorting) is
                    // marked active, so each region keeps at least one active route.
                    var mRoute = regionArea.Routes.Find(route => route.IsActive);

                    if (mRoute == null)
                    {
                        regionArea.Routes[0].IsActive = true;
                    }

                    // Sorted by RouteOrder through Utils.Increase; the region's company is then
                    // looked up from the first route after sorting, and stays null if no company
                    // matches.
                    regionArea.Routes.Sort((a, b) => Utils.Increase(a.RouteOrder, b.RouteOrder));
                    regionArea.Company = SessionStore.Current.Companies.Find(company =>
                        company.CompanyKey == regionArea.Routes[0].CompanyId);

                    foreach (var route in regionArea.Routes)
                    {
                        // For each route, its RouteVehicle rows are joined to the vehicle types by
                        // VehicleId. Rows whose vehicle type is not found are dropped. The
                        // route-specific active flag and order are set on the clone returned by
                        // Clone.
                        var listWhere = routeVehicleList
                            .Where(type => route.RouteId == type.RouteId)
                            .ToList();

                        var list = new List<VehicleType>();

                        foreach (var rv in listWhere)
                        {
                            var isActive = SessionStore.Current.VehicleTypes.Find(v => v.VehicleId == rv.VehicleId);

                            if (isActive != null)
                            {
                                var type = (VehicleType) isActive.Clone();
                                type.IsActive = rv.IsVehicleActive;
                                type.DefaultActive = rv.IsVehicleActive;
                                type.Orders = rv.VehicleStt;

                                list.Add(type);
                            }
                        }

                        // Example: two vehicles with Orders 2 and 1, neither active nor "all",
                        // sort to [1, 2]; no index is found, so the vehicle with Orders 1 becomes
                        // active. An empty list is left as it is.
                        list.Sort((type, vehicleType) => Utils.Increase(type.Orders, vehicleType.Orders));

                        var indexOf = list.FindIndex(vehicleType => vehicleType.IsActive || vehicleType.IsAll());

                        if (indexOf == -1 && list.Count > 0) list[0].IsActive = true;

                        route.VehicleTypes = list;
                    }
                }

                hashMap.Put(result.LandmarkId, regionArea);
            }

            SessionStore.Current.Regions = hashMap;

            // A booking is only restored after the first launch. If one is restored and it has a
            // route id, its route is replaced with the freshly synced route of the same id; Find
            // returns null if that route is no longer present.
            if (!VersionTracking.IsFirstLaunchEver)
            {
                var bookedHistoryList = BookedHistoryDao.All();

                var isUpdate = UpdateOldBooked(bookedHistoryList);

                if (isUpdate && SessionStore.ActiveBooked.Route != null &&
                    SessionStore.ActiveBooked.Route.RouteId > 0 && routeList?.Count > 0)
                {
                    SessionStore.ActiveBooked.Route =
                        routeList.Find(c => c.RouteId == SessionStore.ActiveBooked.Route.RouteId);
                }
            }

            // Update Source BookStatus
            if (SessionStore.ActiveBooked.State == BookedStep.Initial)
            {
                // Only a booking still in its Initial step gets its source address refreshed by
                // the partner loader.
                await _loadScreenByPartner.UpdateSrcAddress();
            }

            // Runs after Regions has been rebuilt above, so the active region is resolved against
            // the new map.
            SessionStore.ActiveBooked.UpdateActiveRegion();
        }

        /// <summary>
        /// Returns false for an empty list or when nothing matches. Only non-scheduled bookings in
        /// Initbook or CarsInfo qualify, plus CaughtCar when MODULE_BOOKING_CAR is on. The earliest
        /// CaughtTime wins: with candidates caught at 10:00 and 09:00, the 09:00 booking is
        /// restored together with its utility services.
        /// </summary>
        private bool UpdateOldBooked(List<BookedHistory> list)
        {
            if (list.Count <= 0)
                return false;

            var bookedList = ConfigParam.GetBoolean("MODULE_BOOKING_CAR")
                ? list.Where(history =>
                    (history.State == BookedStep.Initbook || history.State == BookedStep.CarsInfo ||
                     history.State == BookedStep.CaughtCar) && history.IsSchedule == false).ToList()
                : list.Where(history =>
                        (history.State == BookedStep.Initbook || history.State == BookedStep.CarsInfo) &&
                        history.IsSchedule == false)
                    .ToList();

            if (bookedList.Count <= 0)
                return false;

            bookedList.Sort((x, y) => DateTimeOffset.Compare(x.CaughtTime, y.CaughtTime));

            SessionStore.ActiveBooked.Set(bookedList[0]);

            SessionStore.ActiveBooked.UtilitiesServices =
                UtilitiesServiceDao.GetByBookId(SessionStore.ActiveBooked.Id);

            Log("Old booked =>>>", SessionStore.ActiveBooked);

            return true;
        }

        #endregion

        #region LoadScreenStoragePermission

        /// <summary>
        /// Runs the storage permission step for the view model and calls
        /// HandlePermissionsStateSuccess when it is granted or not needed.
        /// </summary>
        private sealed class LoadScreenStoragePermission
        {
            private LoadScreenViewModel ViewModel { get; }

            public LoadScreenStoragePermission(LoadScreenViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public void OnAppearView()
            {
                // Storage permission is only requested on Android while logging is enabled and
                // TargetQ is false; in every other case start-up continues straight away.
                if (Utils.Android && Logger.IsEnable && !AndroidVersion.TargetQ)
                {
                    NativeHelperService.Current.CheckPermissions(GetUsingPermissions(),
                        HandlePermissionsState, 2);
                }
                else
                {
                    ViewModel.HandlePermissionsStateSuccess();
                }
            }

            /// <summary>
            /// Returns an empty array when AndroidVersion.R is true; otherwise it asks only for
            /// external storage write access.
            /// </summary>
            private string[] GetUsingPermissions()
            {
                if (AndroidVersion.R)
                {
                    return Array.Empty<string>();
                }

                return new[]
                    {"android.permission.WRITE_EXTERNAL_STORAGE"};
            }

            /// <summary>
            /// Shown after the user chooses "never ask again"; its only action opens the app
            /// settings page.
            /// </summary>
            private async void ShowPermissionLocationFail(string msg)
            {
                await LfPopupPage.DismissAll();

                await UnitDialog.Get().SetMessage(msg)
                    .SetAcceptLabel(Core.Resources.Strings.BtnSetting)
                    .SetAcceptAction(page => { NativeHelperService.Current.OpenAppSetting(""); })
                    .Show();
            }

            /// <summary>
            /// Granted dismisses the top popup and continues start-up. Never waits 500 ms, then
            /// shows the settings dialog. Any other state does nothing, so start-up stays on this
            /// screen until OnAppearView runs again.
            /// </summary>
            private async void HandlePermissionsState(PermissionState state)
            {
                switch (state)
                {
                    case PermissionState.Granted:

                        await LfPopupPage.DismissAsync();
                        ViewModel.HandlePermissionsStateSuccess();
                        break;

                    case PermissionState.Never:

                        await Task.Delay(500);
                        ShowPermissionLocationFail(Strings.PermissionSettingsAlert);
                        break;

                    default: // PermissionState.Deny

                        break;
                }
            }
        }

        #endregion

        #region Load Screen Sync Data

        /// <summary>
        /// Builds a request that also carries AppId (falling back to the package name) and the
        /// CompanyMinor company id. Its response is converted into the V6 shape so that the V6
        /// completion logic handles storage and navigation.
        /// </summary>
        public class LoadScreenSyncAlteTra : LoadScreenSyncData
        {
            public LoadScreenSyncAlteTra(LoadScreenViewModel viewModel) : base(viewModel)
            {
            }

            public override async Task Sync()
            {
                var versionData = GetVersionData();

                // CompanyId is sent as 0 when no CompanyMinor host is stored.
                var realmEntity = HostRealmDao.GetDictionary().TryGet(HostRealmKey.CompanyMinor);

                var request = new SyncDataAlteTraRequest
                {
                    AppVersion = Utils.VersionCode,
                    CompanyVersion = versionData.Company,
                    ConfigVersion = versionData.Setting,
                    LandmarkVersion = versionData.Landmark,
                    OsType = (int) ModelUtils.OsType,
                    PriceVersion = versionData.Price,
                    RouteVersion = versionData.Route,
                    FeedbackTypeVersion = versionData.FeedbackType,
                    RouteVehicleVersion = versionData.RouteVehicle,
                    VehicleTypeVersion = versionData.VehicleType,
                    HighLightVersion = versionData.HighLight,
                    AppId = SharedCache.AppId ?? AppInfo.PackageName,
                    CompanyId = realmEntity?.CompanyId ?? 0
                };

                // Retries up to 3 times; any final error is shown as a ServerError, with the
                // serialized response as the reported text.
                await new SyncDataAlteTraController().SetRetry(3).OnSubscribe(request)
                    .OnError((i, response) =>
                    {
                        ViewModel.ShowSyncError(JsonConvert.SerializeObject(response), SyncErrorType.ServerError);
                    })
                    .OnComplete(response =>
                    {
                        new LoadScreenSyncDataV6(ViewModel).SyncDataV6Complete(versionData,
                            ConvertAlteTra2SyncDataV6Response(response));
                    });
            }

            /// <summary>
            /// A null response gives null. Otherwise each field is copied across, and the highlight
            /// items are rebuilt as HighlightAddressSyncV2 objects with the same values.
            /// </summary>
            private SyncDataV6Response ConvertAlteTra2SyncDataV6Response(SyncDataAlteTraResponse response)
            {
                if (response == null)
                {
                    return null;
                }

                return new SyncDataV6Response()
                {
                    Companies = response.Companies,
                    Configs = response.Configs,
                    Landmarks = response.Landmarks,
                    Prices = response.Prices,
                    Routes = response.Routes,
                    CompanyVersion = response.CompanyVersion,
                    ConfigVersion = response.ConfigVersion,
                    FeedbackTypes = response.FeedbackTypes,
                    HighLights = response.HighLights.Select(item => new HighlightAddressSyncV2()
                    {
                        ImageLink = item.ImageLink,
                        Lng = item.Lng,
                        Description = item.Description,
                        Lat = item.Lat,
                        Address = item.Address,
                        Id = item.Id,
                        Name = item.Name,
                        SaleOff = item.SaleOff,
                    }).ToList(),
                    LandmarkVersion = response.LandmarkVersion,
                    PriceVersion = response.PriceVersion,
                    RouteVehicles = response.RouteVehicles,
                    RouteVersion = response.RouteVersion,
                    VehicleTypes = response.VehicleTypes,
                    CustSyncState = response.CustSyncState,
                    FeedbackTypeVersion = response.FeedbackTypeVersion,
                    HighLightVersion = response.HighLightVersion,
                    RateNoteVersion = response.RateNoteVersion,
                    RouteVehicleVersion = response.RouteVehicleVersion,
                    VehicleTypeVersion = response.VehicleTypeVersion
                };
            }
        }

        /// <summary>
        /// The V5 sync; used directly as the fallback when the V6 request fails, and also as the
        /// base class that holds the shared dialogs and version lookup.
        /// </summary>
        public class LoadScreenSyncData
        {
            protected readonly LoadScreenViewModel ViewModel;
            public LoadScreenSyncData(LoadScreenViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            /// <summary>
            /// The version numbers come from the partner loader, not from VersionDataDao directly.
            /// </summary>
            protected VersionData GetVersionData()
            {
                return ViewModel._loadScreenByPartner.GetVersionData();
            }

            /// <summary>
            /// The call popup gets this method as its callback, so the same notice is shown again
            /// when the call popup closes.
            /// </summary>
            protected async void ShowSyncUpdatingNotify()
            {
                ViewModel.Waiting.IsVisible = false;

                await LfPopupPage.DismissAll();

                await PairDialog.Get().SetMessage(Strings.UpdatingSoftware)
                    .SetAcceptLabel(Strings.BtnCall)
                    .SetAcceptAction(a => { PageMap.ShowCallPopup(ShowSyncUpdatingNotify); })
                    .SetCancelLabel(Strings.BtnFinish)
                    .SetCancelAction(a => { NativeHelperService.StopApp(); })
                    .Show();
            }

            /// <summary>
            /// Offers a store update or quitting; start-up does not continue from this dialog.
            /// </summary>
            protected async void ShowSyncUpdate()
            {
                ViewModel.Waiting.IsVisible = false;

                await LfPopupPage.DismissAll();

                await PairDialog.Get().SetMessage(Strings.UpdateSoftware)
                    .SetAcceptLabel(Strings.BtnUpdate)
                    .SetAcceptAction(a => { NativeHelperService.OpenAppStore(); })
                    .SetCancelLabel(Strings.BtnFinish)
                    .SetCancelAction(a => { NativeHelperService.StopApp(); })
                    .Show();
            }

            /// <summary>
            /// Sends every stored table version so the server can return only what changed; the
            /// timeout is enabled and up to 3 retries are made.
            /// </summary>
            public virtual async Task Sync()
            {
                var versionData = GetVersionData();

                var request = new SyncDataV5Request
                {
                    AppVersion = Utils.VersionCode,
                    CompanyVersion = versionData.Company,
                    ConfigVersion = versionData.Setting,
                    LandmarkVersion = versionData.Landmark,
                    OsType = (int) ModelUtils.OsType,
                    PriceVersion = versionData.Price,
                    RouteVersion = versionData.Route,
                    FeedbackTypeVersion = versionData.FeedbackType,
                    RouteVehicleVersion = versionData.RouteVehicle,
                    VehicleTypeVersion = versionData.VehicleType,
                    HighLightVersion = versionData.HighLight
                };

                await new SyncDataV5Controller().IsTimeOut(true, 15000).SetRetry(3).OnSubscribe(request)
                    .OnError((code, response) =>
                    {
                        // The V5 request is the last attempt, so its error ends in the error
                        // dialog.
                        ViewModel.ShowSyncError(JsonConvert.SerializeObject(response), SyncErrorType.ServerError);
                    })
                    .OnComplete(response => { SyncDataV5Complete(versionData, response); });
            }

            /// <summary>
            /// Update states stop here and show their dialogs. An empty response is accepted only
            /// if all six core versions (company, vehicle type, price, landmark, route, route
            /// vehicle) are above 0. For example, a fresh install with all versions at 0 that gets
            /// an empty response ends in a ServerNull error.
            /// </summary>
            private async void SyncDataV5Complete(VersionData mVersionData, SyncDataV5Response response)
            {
                if (response.CustSyncState == CustSyncState.SyncUpdate)
                {
                    ShowSyncUpdate();

                    return;
                }

                if (response.CustSyncState == CustSyncState.SyncUpdatingNotify)
                {
                    ShowSyncUpdatingNotify();

                    return;
                }

                if (response.IsEmpty())
                {
                    if (mVersionData.Company <= 0 || mVersionData.VehicleType <= 0 || mVersionData.Price <= 0 ||
                        mVersionData.Landmark <= 0 || mVersionData.Route <= 0 || mVersionData.RouteVehicle <= 0)
                    {
                        ViewModel.ShowSyncError(JsonConvert.SerializeObject(response), SyncErrorType.ServerNull);
                        return;
                    }
                }

                // Each table is written only when the response has rows for it, and its version is
                // advanced only then; an empty section keeps both the local rows and the old
                // version.
                if (!response.IsEmptyCompanies())
                {
                    CompanyDao.Sync(response.Companies);
                    mVersionData.Company = response.CompanyVersion;
                }

                if (!response.IsEmptyVehicleTypes())
                {
                    VehicleTypeDao.Sync(response.VehicleTypes);
                    mVersionData.VehicleType = response.VehicleTypeVersion;
                }

                if (!response.IsEmptyPrices())
                {
                    PriceDao.Sync(response.Prices);
                    mVersionData.Price = response.PriceVersion;
                }

                if (!response.IsEmptyFeedBackTypes())
                {
                    FeedbackTypeDao.Sync(response.FeedbackTypes);
                    mVersionData.FeedbackType = response.FeedbackTypeVersion;
                }

                if (!response.IsEmptyLandmarks())
                {
                    LandmarkDao.Sync(response.Landmarks);
                    mVersionData.Landmark = response.LandmarkVersion;
                }

                if (!response.IsEmptyRoutes())
                {
                    RouteDao.Sync(response.Routes);
                    mVersionData.Route = response.RouteVersion;
                }

                if (!response.IsEmptyRouteVehicles())
                {
                    RouteVehicleDao.Sync(response.RouteVehicles);
                    mVersionData.RouteVehicle = response.RouteVehicleVersion;
                }

                if (!response.IsEmptyConfigs())
                {
                    SettingDao.Sync(response.Configs);
                    mVersionData.Setting = response.ConfigVersion;
                }

                // New highlights replace the stored ones. An empty list with a newer version
                // deletes the local highlights. The highlight and rate-note versions are recorded
                // in every case.
                if (!response.HighLights.Empty())
                {
                    HighLightAddressDao.Sync(response.HighLights);
                }
                else if (response.HighLightVersion > mVersionData.HighLight)
                {
                    HighLightAddressDao.DeleteAll();
                }

                mVersionData.HighLight = response.HighLightVersion;
                mVersionData.RateNote = response.RateNoteVersion;

                // Persisted before SyncDataSuccess, so the next launch sends these versions unless
                // an error clears them.
                VersionDataDao.SyncUpdate(mVersionData);

                await ViewModel.SyncDataSuccess(mVersionData);
            }
        }

        /// <summary>
        /// Uses the V6 endpoint with the same version fields as V5; on failure it hands over to the
        /// V5 request.
        /// </summary>
        public class LoadScreenSyncDataV6 : LoadScreenSyncData
        {
            public LoadScreenSyncDataV6(LoadScreenViewModel viewModel) : base(viewModel)
            {
            }

            public override async Task Sync()
            {
                var versionData = GetVersionData();

                var request = new SyncDataV6Request
                {
                    AppVersion = Utils.VersionCode,
                    CompanyVersion = versionData.Company,
                    ConfigVersion = versionData.Setting,
                    LandmarkVersion = versionData.Landmark,
                    OsType = (int) ModelUtils.OsType,
                    PriceVersion = versionData.Price,
                    RouteVersion = versionData.Route,
                    FeedbackTypeVersion = versionData.FeedbackType,
                    RouteVehicleVersion = versionData.RouteVehicle,
                    VehicleTypeVersion = versionData.VehicleType,
                    HighLightVersion = versionData.HighLight
                };

                // On any V6 error a new base LoadScreenSyncData runs the V5 request, whose own
                // failure shows the error dialog.
                await new SyncDataV6Controller().IsTimeOut(true, 15000).SetRetry(3).OnSubscribe(request)
                    .OnError(async (code, response) =>
                    {
                        await new LoadScreenSyncData(ViewModel).Sync();
                    })
                    .OnComplete(response => { SyncDataV6Complete(versionData, response); });
            }

            /// <summary>
            /// Public so LoadScreenSyncAlteTra can pass in its converted response; the steps are
            /// the same as SyncDataV5Complete.
            /// </summary>
            public async void SyncDataV6Complete(VersionData mVersionData, SyncDataV6Response response)
            {
                if (response.CustSyncState == CustSyncState.SyncUpdate)
                {
                    ShowSyncUpdate();

                    return;
                }

                if (response.CustSyncState == CustSyncState.SyncUpdatingNotify)
                {
                    ShowSyncUpdatingNotify();

                    return;
                }

                // As in V5, an empty response is only accepted when the six core versions are all
                // above 0.
                if (response.IsEmpty())
                {
                    if (mVersionData.Company <= 0 || mVersionData.VehicleType <= 0 || mVersionData.Price <= 0 ||
                        mVersionData.Landmark <= 0 || mVersionData.Route <= 0 || mVersionData.RouteVehicle <= 0)
                    {
                        ViewModel.ShowSyncError(JsonConvert.SerializeObject(response), SyncErrorType.ServerNull);
                        return;
                    }
                }

                if (!response.IsEmptyCompanies())
                {
                    CompanyDao.Sync(response.Companies);
                    mVersionData.Company = response.CompanyVersion;
                }

                if (!response.IsEmptyVehicleTypes())
                {
                    VehicleTypeDao.Sync(response.VehicleTypes);
                    mVersionData.VehicleType = response.VehicleTypeVersion;
                }

                if (!response.IsEmptyPrices())
                {
                    PriceDao.Sync(response.Prices);
                    mVersionData.Price = response.PriceVersion;
                }

                if (!response.IsEmptyFeedBackTypes())
                {
                    FeedbackTypeDao.Sync(response.FeedbackTypes);
                    mVersionData.FeedbackType = response.FeedbackTypeVersion;
                }

                if (!response.IsEmptyLandmarks())
                {
                    LandmarkDao.Sync(response.Landmarks);
                    mVersionData.Landmark = response.LandmarkVersion;
                }

                if (!response.IsEmptyRoutes())
                {
                    RouteDao.Sync(response.Routes);
                    mVersionData.Route = response.RouteVersion;
                }

                if (!response.IsEmptyRouteVehicles())
                {
                    RouteVehicleDao.Sync(response.RouteVehicles);
                    mVersionData.RouteVehicle = response.RouteVehicleVersion;
                }

                if (!response.IsEmptyConfigs())
                {
                    SettingDao.Sync(response.Configs);
                    mVersionData.Setting = response.ConfigVersion;
                }

                // Same highlight rule as V5: replace the stored items if new ones arrive, clear
                // them when the version is newer and the list is empty.
                if (!response.HighLights.Empty())
                {
                    HighLightAddressDao.Sync(response.HighLights);
                }
                else if (response.HighLightVersion > mVersionData.HighLight)
                {
                    HighLightAddressDao.DeleteAll();
                }

                mVersionData.HighLight = response.HighLightVersion;
                mVersionData.RateNote = response.RateNoteVersion;

                VersionDataDao.SyncUpdate(mVersionData);

                await ViewModel.SyncDataSuccess(mVersionData);
            }
        }


        #endregion
        #region Utils
        /// <summary>
        /// Routes the debug output through Logger.Debug with a tag.
        /// </summary>
        private void Log(string tag, object o)
        {
            Logger.Debug(tag, o);
        }

        #endregion
    }
}
