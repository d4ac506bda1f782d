/*
 * Adjusts the load-screen steps of LoadScreenByRalririx for one variant. It turns the gateway flag
 * off and forces three version-data fields to a fixed value. It may register the user with the
 * server before leaving the load screen, and it builds the start address from the device's last
 * known location without geocoding. A successful sign-on stores the updated user in UserDao and
 * SessionStore, then the view model shows the next page; a failed one offers a restart or an exit.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Models.Extender;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Connect.Controller.Account;
using Shared.Connect.Http;
using Shared.Core.Binary;
using Shared.Core.Dialog;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;

namespace Shared.Business.Components.LoadApp
{
    public class LoadScreenByG7 : LoadScreenByRalririx
    {
        /// <summary>
        /// Single value written to HighLight, Price and FeedbackType by GetVersionData, replacing
        /// whatever the stored record held.
        /// </summary>
        private const int MaxValue = 10000;
        public LoadScreenByG7(LoadScreenViewModel viewModel) : base(viewModel)
        {
        }

        public override bool IsEnableGateWay => false;

        /// <summary>
        /// Same lookup as the base class, then the three fields are overwritten, so callers get
        /// 10000 in them whichever branch ran.
        /// </summary>
        public override VersionData GetVersionData()
        {
            VersionData versionData;
            if (VersionTracking.IsFirstLaunchForCurrentBuild)
            {
                VersionDataDao.DeleteAll();
                versionData = new VersionData();
            }
            else
            {
                versionData = VersionDataDao.GetLastOrDefault() ?? new VersionData();
            }

            versionData.HighLight = MaxValue;
            versionData.Price = MaxValue;
            versionData.FeedbackType = MaxValue;
            return versionData;
        }

        /// <summary>
        /// Registration runs only when bit flag 2 is set in user.State and IsRegister() is false;
        /// any other user goes straight to the view model's next page. Because this is async void,
        /// callers cannot await it, and the page change for a registering user happens later in
        /// RegisterComplete.
        /// </summary>
        public override async void ShowNextPage(User user)
        {
            if (BitUtils.IsFlag(user.State, 2) && !user.IsRegister())
            {
                _viewModel.Waiting.IsVisible = true;
                // The generated value is sent as Password and, after success, copied onto the
                // stored user by RegisterComplete.
                var pwd = Utils.CreateKeys(20, 30);
                SharedCache.RegisterUuid = user.Uuid;
                var v5Request = new CustLoginOnSignRequest
                {
                    Language = (short)SessionStore.Current.Language,
                    Phone = user.Phone,
                    Name = user.Name,
                    Email = user.Email,
                    Uuid = user.Uuid,
                    Model = DeviceInfo.Model,
                    Manufacture = DeviceInfo.Manufacturer,
                    VersionRelease = DeviceInfo.VersionString,
                    NetworkOperatorName = "",
                    Device = DeviceInfo.Name,
                    Imei = NativeHelperService.Current.GetDeviceKey().Item2,
                    CountryCode = "84",
                    Reference = user.RefIdTemp,
                    Password = pwd
                };

                // On error, all popups are dismissed and a dialog offers a restart or stopping the
                // app. On completion, both the request and the response go to RegisterComplete.
                await new CustLoginOnSignController()
                    .OnSubscribe(v5Request)
                    .OnError(async (code, response) =>
                    {
                        await LfPopupPage.DismissAll();
                        // Tapping the background does not close the dialog, so the user must
                        // choose restart or finish; the title action opens the developer page.
                        PairDialog.Get().SetCloseWhenBackgroundIsClicked(false)
                            .SetTitle(Strings.Alert)
                            .SetTitleAction(popup => PageMap.ToDeveloper())
                            .SetMessage(Strings.SyncDataFailByCaro)
                            .SetAcceptLabel(Strings.BtnRestart)
                            .SetAcceptAction(a =>
                            {
                                UiUtils.RestartApp();
                            })
                            .SetCancelLabel(Strings.BtnFinish)
                            .SetCancelAction(a =>
                            {
                                NativeHelperService.StopApp();
                            })
                            .ShowAsync();
                    })
                    .OnComplete(response => RegisterComplete(v5Request, response));
            }
            else _viewModel.ShowNextPage();
        }

        /// <summary>
        /// Merges the sign-on result into the session user, or into a new User if there is none.
        /// Phone, own referral id, referrer and refer code come from the response; the other fields
        /// come from the request. Both time fields get the current milliseconds. The user is
        /// written through UserDao.Update before it is assigned to SessionStore.User, and only then
        /// does the view model move on.
        /// </summary>
        private void RegisterComplete(CustLoginOnSignRequest v5Request, CustLoginOnSignResponse response)
        {
            var user = SessionStore.User ?? new User();
            user.Phone = response.Mobile;
            user.Name = v5Request.Name;
            user.Email = v5Request.Email;
            user.MyRefId = response.RefId;
            user.RefIdTemp = v5Request.Reference;
            user.Gender = v5Request.Gender;
            user.DateOfBirth = v5Request.DateOfBirth;
            user.IsActive = true;
            user.CreateTime = DateTimeExtender.CurrentMillis(DateTime.Now);
            user.Uuid = v5Request.Uuid;
            user.IsCheckRule = true;
            user.LiftBanTime = DateTimeExtender.CurrentMillis(DateTime.Now);
            user.ReferUser = response.ReferUser;
            user.ReferCode = response.ReferCode;
            user.Password = v5Request.Password;
            UserDao.Update(user);
            SessionStore.User = user;

            _viewModel.ShowNextPage();
        }

        /// <summary>
        /// Unlike the base version, this reads the platform's last known location, logs and ignores
        /// any exception from that lookup, and builds the address from coordinates alone, leaving
        /// FormattedAddress unset.
        /// </summary>
        public override async Task UpdateSrcAddress()
        {
            ActiveBookedStore active = SessionStore.ActiveBooked;
            if ( SessionStore.CurrentLocation.IsOrigin() && await PermissionUtils.IsLocationPermission())
            {
                try
                {
                    var location = await Geolocation.GetLastKnownLocationAsync();
                    if (location != null)
                    {
                        SessionStore.CurrentLocation = new Xamarin.Forms.GoogleMaps.Position(location.Latitude, location.Longitude);
                    }
                }
                catch (Exception e)
                {
                    Logger.Debug($"FuseLocationService GetLocationAsync Exception = {e}");
                }
            }

            // Checked again after the lookup so that a location stored just above is used.
            if (SessionStore.CurrentLocation.IsOrigin())
            {
                active.SrcAddress = new Models.BaAddress(SharedCache.LastLocation);
            }
            else
            {
                active.SrcAddress = new Models.BaAddress()
                {
                    Lat = SessionStore.CurrentLat.Float(),
                    Lng = SessionStore.CurrentLng.Float(),
                };
            }
           
        }
    }
}
