/*
 * Wraps Xamarin.Essentials permission checks and requests for photos, camera, storage and
 * location, with branches for iOS and for the AndroidVersion flags. Most methods follow the same
 * order: check the current status, request only when it is not granted, and turn exceptions into a
 * non-granted result instead of throwing. Several methods returning bool also show a PairDialog on
 * refusal, either through ShowFailAlert or inline. Its accept button opens the app settings or
 * runs a callback passed in by the caller. Methods returning PermissionStatus leave the UI to the
 * caller. RequestOpenPhotos is the entry point used by the photo picker helpers.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Resources;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Xamarin.Essentials;

namespace Shared.Business.Utilities
{
    public static class PermissionUtils
    {
        /// <summary>
        /// 检查相册权限
        /// </summary>
        public static async Task<bool> CheckPhotosPermission()
        {
            // Returns true when photo access was already granted or is granted by the request. A
            // refusal or any exception shows the settings dialog and returns false. The final
            // return true is reached only on the already-granted path.
            try
            {
                var status = await Permissions.CheckStatusAsync<Permissions.Photos>();
                Logger.Debug("CheckPhotosPermission ==" + (status == PermissionStatus.Granted));
                if (status != PermissionStatus.Granted)
                {
                    status = await Permissions.RequestAsync<Permissions.Photos>();
                    Logger.Debug($"CheckPhotosPermission 1========{status}");
                    if (status == PermissionStatus.Granted)
                    {
                        return true;
                    }

                    await PairDialog.Get()
                            .SetMessage(Strings.PermissionCameraDesc)
                            .SetAcceptAction(popup => { NativeHelperService.Current.OpenAppSetting(""); })
                            .Show();
                    return false;
                }
            }
            catch (Exception e)
            {
                Logger.Debug($"CheckPhotosPermission 2========{e}");
                // The exception path shows the same dialog as a refusal, so the user sees it even
                // when the check itself fails.
                await PairDialog.Get()
                        .SetMessage(Strings.PermissionCameraDesc)
                        .SetAcceptAction(popup => { NativeHelperService.Current.OpenAppSetting(""); })
                        .Show();
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// 检查相机权限
        /// </summary>
        public static async Task<PermissionStatus> CheckCameraPermissionV2()
        {
            try
            {
                var status = await Permissions.CheckStatusAsync<Permissions.Camera>();
                if (status == PermissionStatus.Granted)
                {
                    return status;
                }

                // On iOS a Denied status is returned as it is, without a new request. Other
                // platforms and other statuses go on to RequestAsync.
                if (status == PermissionStatus.Denied && DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    return status;
                }

                Permissions.ShouldShowRationale<Permissions.Camera>();
                status = await Permissions.RequestAsync<Permissions.Camera>();
                return status;
            }
            catch (Exception e)
            {
                // Any exception becomes Unknown, which OpenCamera treats like any other status
                // that is not Granted.
                return PermissionStatus.Unknown;
            }
        }

        /// <summary>
        /// 检查文件读取权限
        /// </summary>
        public static async Task<PermissionStatus> CheckStorageReadPermission()
        {
            try
            {
                // iOS is reported as granted without asking. On other platforms, a refusal and an
                // exception both give Denied.
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    return PermissionStatus.Granted;
                }
                var status = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
                if (status != PermissionStatus.Granted)
                {
                    status = await Permissions.RequestAsync<Permissions.StorageRead>();
                }
                return status;
            }
            catch (Exception e)
            {
                return PermissionStatus.Denied;
            }
        }
        
        /// <summary>
        /// 请求写权限
        /// </summary>
        public static async Task<bool> RequestWritePhotos(Action callback = null)
        {
            // The request itself happens in CheckStorageWritePermission; this method only adds the
            // alert, whose text depends on AndroidVersion.R.
            var writePermission = await CheckStorageWritePermission();
            
            if (writePermission != PermissionStatus.Granted)
            {
                ShowFailAlert(AndroidVersion.R? Strings.AccessStoragePermissionSettingTitleR: Strings.AccessStoragePermissionSettingTitle, callback);
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// 检查文件写权限
        /// </summary>
        public static async Task<PermissionStatus> CheckStorageWritePermission()
        {
            try
            {
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    return PermissionStatus.Granted;
                }
                
                // When AndroidVersion.R is true, no request is made and Granted is returned, just
                // as on iOS.
                if (AndroidVersion.R)
                {
                    return PermissionStatus.Granted;
                }
                
                var status = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
                if (status != PermissionStatus.Granted)
                {
                    status = await Permissions.RequestAsync<Permissions.StorageWrite>();
                }
                return status;
            }
            catch (Exception e)
            {
                return PermissionStatus.Denied;
            }
        }

        /// <summary>
        /// 后台定位权限
        /// </summary>
        public static async Task<bool> RequestPermissionLocationAlways()
        {
            try
            {
                // Requests directly without checking first. Only Granted counts as success, an
                // exception gives false, and no dialog is shown.
                var status = await Permissions.RequestAsync<Permissions.LocationAlways>();
                return status == PermissionStatus.Granted;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// 申请查看相册
        /// </summary>
        public static async Task<bool> RequestOpenPhotos(Action callback = null)
        {
            // When AndroidVersion.T is true, only the native READ_MEDIA_IMAGES request is made.
            // Otherwise storage read access is needed first and then the Photos permission. Each
            // refusal path shows exactly one alert, the last one through RequestPermissionAsync.
            if (AndroidVersion.T)
            {
                var readPermission = await CheckReadMediaImagesPermission();
                Logger.Debug("RequestOpenPhotos readPermission =>>>>>>>>>>" + readPermission);
                if (readPermission != PermissionStatus.Granted)
                {
                    ShowFailAlert(Strings.AccessStoragePermissionSettingTitleT, callback);
                    return false;
                }

                return true;
            }
            else
            {
                var readPermission = await CheckStorageReadPermission();
                if (readPermission != PermissionStatus.Granted)
                {
                    ShowFailAlert(AndroidVersion.R? Strings.AccessStoragePermissionSettingTitleR: Strings.AccessStoragePermissionSettingTitle, callback);
                    return false;
                }

                return await RequestPermissionAsync<Permissions.Photos>(Strings.AccessPhotoPermissionSettingTitle, callback);
            }
        }
        
        private static async Task<PermissionStatus> CheckReadMediaImagesPermission()
        {
            // Goes through NativePermissionService with the raw Android permission name rather
            // than through Xamarin.Essentials, and passes its status back unchanged.
            var status = await NativePermissionService.RequestAsync("android.permission.READ_MEDIA_IMAGES");
            return status;
        }
        
        /// <summary>
        /// 通用权限获取（传入权限）
        /// </summary>
        /// <param name="message">不获取权限提示文字</param>
        public static async Task<bool> RequestPermissionAsync<T>(string message, Action callback = null) where T : Permissions.BasePermission, new()
        {
            // The request is made only when the check does not return Granted, so a permission
            // that is already granted causes no prompt. A refusal and an exception both show the
            // alert with message, so callers need no UI of their own.
            try
            {
                var status = await Permissions.CheckStatusAsync<T>();
                Logger.Debug($"RequestPermissionAsync CheckStatusAsync status = {status}, Permission = {typeof(T).Name}");
                if (status != PermissionStatus.Granted)
                {
                    status = await Permissions.RequestAsync<T>();
                }
                Logger.Debug($"RequestPermissionAsync RequestAsync status 2 = {status}, Permission = {typeof(T).Name}");
                var isGranted = status == PermissionStatus.Granted;
                if (!isGranted)
                {
                    ShowFailAlert(message, callback);
                }

                return isGranted;
            }
            catch (Exception e)
            {
                Logger.Debug("RequestPermissionAsync Exception = " + e.Message);
                ShowFailAlert(message, callback);
                return false;
            }
        }

        /// <summary>
        /// 权限请求失败
        /// </summary>
        private static void ShowFailAlert(string message, Action callback = null)
        {
            // ShowAsync is not awaited, so this method returns while the dialog is still open and
            // the caller's result does not wait for the user. A non-null callback replaces opening
            // the app settings when the user accepts.
            PairDialog.Get()
                    .SetMessage(message)
                    .SetAcceptLabel(Shared.Core.Resources.Strings.BtnSetting)
                    .SetAcceptAction(popup =>
                    {
                        if (callback != null)
                        {
                            callback();
                        }
                        else
                        {
                            NativeHelperService.Current.OpenAppSetting("");
                        }
                    })
                    .ShowAsync();
        }
        
        /// <summary>
        /// 获取定位 Android 13 时申请权限
        /// </summary>
        /// <returns>申请列表</returns>
        public static string[] GetLocationPermissions()
        {
            // A new one-element array is created on each call, so callers may change it without
            // affecting later calls.
            return new string[]{"android.permission.ACCESS_FINE_LOCATION"};
        }
        
        /// <summary>
        /// 是否有定位权限
        /// </summary>
        public static async Task<bool> IsLocationPermission()
        {
            // Only reads the when-in-use state from FuseLocationService and never prompts;
            // RequestPermissionLocation is the method that asks.
            var inUse = await FuseLocationService.Current.IsLocationWhenInUse();
            return inUse;
        }

        /// <summary>
        /// 请求定位权限
        /// </summary>
        public static async Task<bool> RequestPermissionLocation()
        {
            try
            {
                // Uses the same check-then-request order as RequestPermissionAsync but shows no
                // alert; exceptions give false.
                var status = await Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
                if (status != PermissionStatus.Granted)
                {
                    status = await Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                }
                return status == PermissionStatus.Granted;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
