/*
 * Drives a location-permission screen whose platform-specific behaviour lives in a nested strategy
 * object chosen once in the constructor: Android, iOS, or iOS for a reviewer account. Button
 * commands and page lifecycle calls are forwarded to that strategy. The strategy calls back into
 * the outer view model's private methods to start booking, show the settings dialog, or validate a
 * chosen address. A granted permission leads to StartMainBooking. A denial leads to a dialog that
 * opens app settings. The reviewer variant instead falls back to a manually entered or last-known
 * address.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Connect.Model;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Strings = Shared.Business.Resources.Strings;

namespace Shared.Business.Components.Permissions
{
    public class AlertLocationPermissionViewModel : ViewModel
    {
        #region fields

        /// <summary>
        /// Built on first use and reused; because of ??=, the message given on that first call
        /// stays for every later call.
        /// </summary>
        private PairDialog _settingDialog;

        private readonly bool _isUserReview;
        /// <summary>
        /// Typed as the Android strategy because both iOS strategies derive from it; virtual
        /// dispatch picks the platform behaviour.
        /// </summary>
        private readonly AlertLocationPermissionAndroid _locationPermission;

        private string _permissionSettingTitle;
        private string _permissionSettings;
        private bool _isAccountsTermOfUsedLink;

        #endregion

        #region properties

        public LabelViewModel AllowButton { get; }
        public LabelViewModel CancelButton { get; }

        public string PermissionSettingTitle
        {
            get => _permissionSettingTitle;
            set => SetProperty(ref _permissionSettingTitle, value);
        }

        public string PermissionSettings
        {
            get => _permissionSettings;
            set => SetProperty(ref _permissionSettings, value);
        }

        public bool IsAccountsTermOfUsedLink
        {
            get => _isAccountsTermOfUsedLink;
            set => SetProperty(ref _isAccountsTermOfUsedLink, value);
        }

        #endregion

        #region init

        public AlertLocationPermissionViewModel()
        {
            AllowButton = new LabelViewModel(AllowPermissionExecute)
            {
                Text = Strings.AllowBtn
            };
            CancelButton = new LabelViewModel
            {
                IsVisible = false
            };

            _isUserReview = SessionStore.User.iOSReviewer();
            PermissionSettingTitle = Strings.PermissionSettingTitle;
            PermissionSettings = Strings.PermissionSettings;
            IsAccountsTermOfUsedLink = true;

            // This runs after the default texts are set because the reviewer strategy's
            // constructor may overwrite AllowButton and the permission texts.
            if (Utils.iOS)
            {
                _locationPermission = _isUserReview
                    ? new AlertLocationPermissionIosReview(this) as AlertLocationPermissionAndroid
                    : new AlertLocationPermissionIos(this) as AlertLocationPermissionAndroid;
            }
            else
            {
                _locationPermission = new AlertLocationPermissionAndroid(this);
            }
        }

        #endregion

        #region overrides

        /// <summary>
        /// Open popups are dismissed before the reviewer-only Cancel button is configured.
        /// </summary>
        public override async void OnCreateView()
        {
            await LfPopupPage.DismissAll();
            OnCreateForReview();
        }

        /// <summary>
        /// For reviewers with an active booking, Cancel goes straight to main booking; without one,
        /// it opens manual address entry through the strategy's EnterLocation.
        /// </summary>
        private void OnCreateForReview()
        {
            if (!_isUserReview) return;

            CancelButton.IsVisible = true;
            if (SessionStore.ActiveBooked.HasBook())
            {
                CancelButton.Text = Strings.BtnDismiss;
                CancelButton.CommandExecute = PageMap.ToMainBooking;
            }
            else
            {
                CancelButton.Text = Strings.PermissionCancelBtn;
                CancelButton.CommandExecute = CancelPermissionExecute;
            }
        }

        public override void OnAppearView()
        {
            _locationPermission.OnAppearView();
        }

        public override void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
        {
            _locationPermission.OnActivityResult(requestCode, resultCode, data);
        }

        #endregion

        #region logic events

        private void AllowPermissionExecute()
        {
            _locationPermission.AllowPermissionExecute();
        }

        private void CancelPermissionExecute()
        {
            _locationPermission.EnterLocation();
        }

        /// <summary>
        /// Does nothing if this same dialog is already showing, so repeated denials do not stack
        /// copies; other popups are closed first.
        /// </summary>
        private async void ShowPermissionLocationFail(string msg)
        {
            _settingDialog ??= PairDialog.Get()
                .SetMessage(msg)
                .SetAcceptLabel(Shared.Core.Resources.Strings.BtnSetting)
                .SetAcceptAction(_ => NativeHelperService.Current.OpenAppSetting());

            if (LfPopupPage.IsShowing(_settingDialog)) return;

            await LfPopupPage.DismissAll();
            await _settingDialog.Show();
        }

        /// <summary>
        /// Location updates start before navigation, and the top popup is dismissed so it does not
        /// stay over the booking page.
        /// </summary>
        private async void StartMainBooking()
        {
            LocationUpdateChanged.StartLocationUpdateWhenEnableGps();

            await LfPopupPage.DismissAsync();
            PageMap.ToMainBooking();
        }

        /// <summary>
        /// Only Granted and Denied are handled; any other state is ignored. The 500 ms delay runs
        /// before the denial dialog is shown.
        /// </summary>
        private async void HandlePermissionsState(PermissionState state)
        {
            switch (state)
            {
                case PermissionState.Granted:
                    StartMainBooking();
                    break;

                case PermissionState.Denied:
                    await Task.Delay(500);
                    ShowPermissionLocationFail(Strings.PermissionSettingsAlert);
                    break;
            }
        }

        /// <summary>
        /// Returns whether the address was accepted. For an address outside every supported region,
        /// the method shows a dialog, returns false and leaves ActiveBooked unchanged. Otherwise it
        /// stores the source address and region, then starts booking.
        /// </summary>
        private bool UpdateToStartMainBooking(Address address)
        {
            var supportRegion = SessionStore.ActiveBooked.GetSupportRegionByLocation(address.Lat, address.Lng);
            if (supportRegion is null)
            {
                UnitDialog.Get()
                    .SetMessage(Strings.FooterNotSupportConfirm)
                    .ShowAsync();
                return false;
            }

            SessionStore.ActiveBooked.SrcAddress = new BaAddress(address);
            SessionStore.ActiveBooked.ActiveRegion = supportRegion;

            StartMainBooking();
            return true;
        }

        #endregion

        #region private class

        /// <summary>
        /// Base strategy, used directly on Android. It checks the permission through the native
        /// helper and reports the result to HandlePermissionsState.
        /// </summary>
        private class AlertLocationPermissionAndroid : ViewModel
        {
            /// <summary>
            /// Passed with the permission request and matched in OnActivityResult, so results for
            /// other request codes are ignored.
            /// </summary>
            private const int LocationRequestCode = 2;

            protected readonly AlertLocationPermissionViewModel ViewModel;

            public AlertLocationPermissionAndroid(AlertLocationPermissionViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual void AllowPermissionExecute()
            {
                CheckPermissionLocation();
            }

            public virtual void EnterLocation()
            {
                var locationPageParams = new SearchAddressPageParams
                {
                    CurrentAddress = SessionStore.ActiveBooked.SrcAddress,
                    Source = SourceSearch.From,
                    Back = PageMap.Back,
                    HandleAddress = (address, _) => ViewModel.UpdateToStartMainBooking(address),
                };
                PageMap.ShowSearchAddressPage(locationPageParams);
            }

            public override void OnActivityResult(int requestCode, int resultCode, Dictionary<string, object> data = null)
            {
                // The permission is checked again whatever resultCode is, so the current
                // permission state decides the outcome.
                if (requestCode == LocationRequestCode)
                    CheckPermissionLocation();
            }

            public virtual void CheckPermissionLocation()
            {
                NativeHelperService.Current.CheckPermissions(PermissionUtils.GetLocationPermissions(),
                    ViewModel.HandlePermissionsState, LocationRequestCode);
            }
        }

        /// <summary>
        /// iOS strategy. It awaits the permission request directly and checks again when the page
        /// reappears after a check, for example after returning from settings.
        /// </summary>
        private class AlertLocationPermissionIos : AlertLocationPermissionAndroid
        {
            protected bool IsCheckAgainInAppear;
            private bool _isFromAppear;

            public AlertLocationPermissionIos(AlertLocationPermissionViewModel viewModel)
                : base(viewModel)
            {
            }

            public override void AllowPermissionExecute()
            {
                CheckPermissionLocation();
            }

            /// <summary>
            /// The appear flag is copied and cleared first, so only the check started by
            /// OnAppearView sees it as true. On the first denial, DontAllowLocation is set and the
            /// dialog is shown. On later denials, a check started by a button tap opens app
            /// settings directly, while a check started by reappearing shows the dialog.
            /// </summary>
            public override async void CheckPermissionLocation()
            {
                var isFromAppear = _isFromAppear;
                _isFromAppear = false;
                // Arms a single re-check for the next time the page appears.
                IsCheckAgainInAppear = true;
                if (await PermissionUtils.RequestPermissionLocation())
                {
                    ViewModel.HandlePermissionsState(PermissionState.Granted);
                    return;
                }

                if (SharedCache.DontAllowLocation)
                {
                    if (isFromAppear)
                        ViewModel.ShowPermissionLocationFail(Strings.GpsNotEnabled);
                    else
                        NativeHelperService.Current.OpenAppSetting();
                    return;
                }
                SharedCache.DontAllowLocation = true;

                ViewModel.ShowPermissionLocationFail(Strings.GpsNotEnabled);
            }

            public override void OnAppearView()
            {
                // Each arming allows at most one re-check, since the flag is cleared before
                // checking.
                if(IsCheckAgainInAppear is false) return;
                IsCheckAgainInAppear = false;
                _isFromAppear = true;
                CheckPermissionLocation();
            }
        }

        /// <summary>
        /// Reviewer strategy: it never sends the user to settings. After a denial it offers the
        /// last known location instead.
        /// </summary>
        private class AlertLocationPermissionIosReview : AlertLocationPermissionIos
        {
            public AlertLocationPermissionIosReview(AlertLocationPermissionViewModel viewModel)
                : base(viewModel)
            {
                // Runs during the outer constructor, after the default texts are set.
                ViewModel.AllowButton.Text = Strings.BtnNext;
                UpdatePermissionInfo();
            }

            private void UpdatePermissionInfo()
            {
                // Only applies after a recorded denial. The Allow button is rebound to book with
                // SharedCache.LastLocation, and the screen shows that address in place of the
                // permission text.
                if(SharedCache.DontAllowLocation is false) return;

                var address = SharedCache.LastLocation;
                ViewModel.AllowButton.CommandExecute = () => ViewModel.UpdateToStartMainBooking(address);
                ViewModel.PermissionSettingTitle = Strings.PermissionEnterLocationTitle;
                ViewModel.PermissionSettings = address.FormattedAddress;
                ViewModel.IsAccountsTermOfUsedLink = false;
            }

            public override async void CheckPermissionLocation()
            {
                // Arms the re-check on appear. Because this override replaces the base one, the
                // appear flag is not used here.
                IsCheckAgainInAppear = true;
                if (await PermissionUtils.RequestPermissionLocation())
                {
                    ViewModel.StartMainBooking();
                    return;
                }

                // On denial, the denial is recorded, the screen switches to the last location, and
                // booking is attempted with it at once.
                SharedCache.DontAllowLocation = true;
                UpdatePermissionInfo();
                ViewModel.UpdateToStartMainBooking(SharedCache.LastLocation);
            }

            public override void EnterLocation()
            {
                var locationPageParams = new SearchAddressPageParams
                {
                    CurrentAddress = SessionStore.ActiveBooked.SrcAddress,
                    Source = SourceSearch.From,
                    Back = PageMap.Back,
                    HandleAddress = (address, _) =>
                    {
                        // LastLocation is only replaced by an address that passed the
                        // supported-region check.
                        var result = ViewModel.UpdateToStartMainBooking(address);
                        if(result) SharedCache.LastLocation = address;
                    },
                };
                PageMap.ShowSearchAddressPage(locationPageParams);
            }
        }

        #endregion
    }
}
