using System;
using System.Collections.Generic;
using Shared.Core.Dependency;
using Xamarin.Forms;

namespace Shared.Core.Model
{
    /// <summary>
    /// Platform services of the app's host activity (settings pages, keyboard, device ids, permissions, app life).
    /// </summary>
    public interface INativeHelper
    {
        /// <summary>Raised when the app was sent to the background and has to start again from the load screen.</summary>
        event EventHandler BackgroundAppReceived;

        int TargetSdkVersion { get; }

        int BuildSdkVersion { get; }

        /// <summary>Opens a system settings page by its action (empty: the app's own settings); with a request code of 0 or
        /// more, the app's OnActivityResult gets it when the user comes back.</summary>
        void OpenAppSetting(string action = "", int requestCode = -1);

        void OpenWifiSettings(int requestCode);

        void OpenRoamingSetting(int requestCode, Action<bool> callback = null);

        void OpenAppStore(string packageName);

        void CloseKeyboard();

        /// <summary>The key that identifies this device (Item2).</summary>
        Tuple<bool, string> GetDeviceKey();

        void RemoveDeviceKey();

        string GetNetworkOperatorName();

        void CheckPermissions(string[] permissions, Action<PermissionState> callback, int requestCode);

        List<ApplicationInformation> GetAppPermissionMockLocation();

        string GetDatabasePath(string databaseName);

        Thickness GetSafeAreaInset();

        void SetStatusBarColor(Color color);

        void FinishActivity();

        void RestartActivity();

        void NextToBackgroundApp();
    }
}
