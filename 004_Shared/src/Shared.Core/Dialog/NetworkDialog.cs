/*
 * Shows a no-network prompt whose accept button either closes it once the device reports internet
 * access, or opens a settings screen through NativeHelperService. InValid and Enable check
 * Connectivity first and show the prompt or a toast only when offline. InValid chooses between the
 * PairDialog form and the single-button UnitDialog form.
 */
using Shared.Core.Dependency;
using Shared.Core.Resources;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Shared.Core.Dialog
{
    /// <summary>
    ///     Tạo dialog lỗi mạng.
    /// </summary>
    public static class NetworkDialog
    {
        public static async Task Show(string message = null, bool closeWhenBackgroundIsClicked = false,
            Action<bool> callback = null)
        {
             // Show on PairDialog passes through the AbstractPopup time gate, so this prompt can
             // be skipped shortly after a login-fail popup.
             await PairDialog.Get()
                .SetMessage(string.IsNullOrEmpty(message) ? Strings.SyncNotNetwork : message)
                .SetCloseWhenBackgroundIsClicked(closeWhenBackgroundIsClicked)
                .SetAcceptAction(async popup =>
                {
                    // Accept tap: if access has returned, Hide closes the popup and reports true;
                    // otherwise the settings screen opens and is handed the same callback.
                    if (await Hide(callback)) return;
                    NativeHelperService.Current.OpenRoamingSetting(3, callback);
                })
                .SetAcceptLabel(Strings.BtnSetting)
                .SetAcceptStyle(Styles.StDialogActiveButtonIos)
                .SetCloseWhenBackgroundIsClicked(closeWhenBackgroundIsClicked)
                .Show(); 
        }
        /// <summary>
        /// async void, so InValid cannot await it and returns before the popup is pushed.
        /// </summary>
        public static async void ShowUnit(string message = null, bool closeWhenBackgroundIsClicked = false,
            Action<bool> callback = null)
        {
            await UnitDialog.Get()
            .SetMessage(string.IsNullOrEmpty(message) ? Strings.SyncNotNetwork : message)
            .SetCloseWhenBackgroundIsClicked(closeWhenBackgroundIsClicked)
            .SetAcceptAction(async popup =>
            {
                if (await Hide(callback)) return;
                NativeHelperService.Current.OpenRoamingSetting(3, callback);
            })
            .SetAcceptLabel(Strings.BtnSetting)
            .SetAcceptStyle(Styles.StDialogActiveButtonIos)
            .Show();

        }

        private static async Task<bool> Hide(Action<bool> callback = null)
        {
            // Returns false while offline, so the caller falls through to the settings screen.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet) return false;
            await Widget.LfPopupPage.DismissAsync();
            callback?.Invoke(true);
            return true;
        }

        public static async Task<bool> InValid(string message = null, bool closeWhenBackgroundIsClicked = false,
            Action<bool> callback = null, bool isForce = false)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                return false;
            }

            // isForce picks the UnitDialog form; either way true means the device is offline and a
            // prompt was requested.
            if (isForce)
            {
                ShowUnit(message, closeWhenBackgroundIsClicked, callback);
            }
            else
            {
                await Show(message, closeWhenBackgroundIsClicked, callback);
            }
            return true;
        }

        public static async Task<bool> Enable(string message = null)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                return true;
            }

            // ?? replaces only null, so an empty message gives an empty toast, unlike Show, which
            // also replaces empty text.
            Toast.Show(message ?? Strings.SConfirmNotNetwork);
            return false;
        }
    }
}
