/*
 * Lets the user take a photo with the camera or pick one from the gallery, and returns the path of
 * a copy saved in the app cache directory. Each public method first goes through PermissionUtils,
 * then calls MediaPicker, then passes the result to LoadPhotoAsync, which copies the chosen file
 * into the cache. Failures and cancellations come back as an empty string or null rather than as
 * exceptions, so callers must check for both.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Shared.Business.Resources;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Xamarin.Essentials;

namespace Shared.Business.Utilities
{
    public static class MultiMedia
    {
        public static async Task<string> OpenCamera()
        {
            try
            {
                var status = await PermissionUtils.CheckCameraPermissionV2();
                if (status != PermissionStatus.Granted)
                {
                    await PairDialog.Get()
                            .SetMessage(Strings.PermissionCameraDesc)
                            .SetAcceptAction(popup => { NativeHelperService.Current.OpenAppSetting(""); })
                            .Show();
                    // When camera access is not granted, a dialog is shown whose accept button
                    // opens the app settings, and the caller gets an empty string.
                    return string.Empty;
                }
                var photo = await MediaPicker.CapturePhotoAsync();
                var path = await LoadPhotoAsync(photo);
                return path;
            }
            catch (Exception e)
            {
                Logger.Debug("OpenCamera Exception ",e.Message);
                return string.Empty;
            }
        }

        public static async Task<string> OpenAlbum(Action action = null)
        {
            // RequestOpenPhotos shows its own alert when access is refused, so this returns an
            // empty string with no further UI. An exception further down gives null instead.
            if (!await PermissionUtils.RequestOpenPhotos(action))
            {
                return  string.Empty;
            }
            
            try
            {
                var photo = await MediaPicker.PickPhotoAsync();
                var path = await LoadPhotoAsync(photo);
                return path;
            }
            catch (Exception e)
            {
                Logger.Debug("OpenAlbum Exception ",e.Message);
                return null;
            }
        }

        public static async Task<string> OpenAvatar(Action action = null)
        {
            if (!await PermissionUtils.RequestOpenPhotos(action))
            {
                return null;
            }

            try
            {
                var photo = await MediaPicker.PickPhotoAsync();
                var path = await LoadPhotoAsync(photo);
                return path;
            }
            catch (Exception e)
            {
                Logger.Debug("OpenAlbum Exception ",e.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies the picked file into the cache under its original file name, so picking a file
        /// with the same name later writes to the same path. A null result, which is what a
        /// cancelled pick gives, yields an empty string.
        /// </summary>
        private static async Task<string> LoadPhotoAsync(FileResult photo)
        {
            // canceled
            if (photo == null)
            {
                return string.Empty;
            }
            // save the file into local storage
            var newFile = Path.Combine(FileSystem.CacheDirectory, photo.FileName);
            using (var stream = await photo.OpenReadAsync())
            using (var newStream = File.OpenWrite(newFile))
                await stream.CopyToAsync(newStream);

            return newFile;
        }
    }
}
