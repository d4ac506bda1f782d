// The Android platform code of the app (its INativeHelper, INativePermission, IToast ... implementations) is not in
// the tree. These plain device implementations stand in for it: only the interfaces the app reaches, registered
// with the DependencyService the way the platform project would, answering from the device's state (Essentials), and the
// platform's push service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Popups;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.FcmApns;
using Shared.Core.Interface;
using Shared.Core.Model;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;

namespace BelroZo.Droid
{
    public static class DeviceServices
    {
        public static void Register()
        {
            DependencyService.Register<INativeHelper, NativeHelper>();
            DependencyService.Register<INativePermission, NativePermission>();
            DependencyService.Register<IToast, DeviceToast>();
            DependencyService.Register<IListenToSmsRetriever, SmsRetriever>();
            DependencyService.Register<INotificationBar, NotificationBar>();
            DependencyService.Register<IFileSystem, DeviceFileSystem>();
            DependencyService.Register<ISpeechToText, SpeechToText>();
        }
    }

    public class NativeHelper : INativeHelper
    {
        private const string DeviceKeyName = "DeviceKey";

        public event EventHandler BackgroundAppReceived;

        public int TargetSdkVersion => 33;

        public int BuildSdkVersion => 33;

        public void OpenAppSetting(string action = "", int requestCode = -1)
        {
            OpenSettings(string.IsNullOrEmpty(action) ? DeviceState.PackageName : action, requestCode);
        }

        public void OpenWifiSettings(int requestCode)
        {
            OpenSettings("wifi", requestCode);
        }

        // the phone's settings page opens over the app's activity; with a request code, coming back gives it OnActivityResult
        private static void OpenSettings(string page, int requestCode)
        {
            Android.App.ActivityThread.Activities.Last().StartActivityForResult(new Android.Content.Intent("settings:" + page), requestCode);
        }

        public void OpenRoamingSetting(int requestCode, Action<bool> callback = null)
        {
            DeviceState.OpenedUris.Add("settings:roaming");
        }

        public void OpenAppStore(string packageName)
        {
            DeviceState.OpenedUris.Add("market://details?id=" + packageName);
        }

        public void CloseKeyboard()
        {
        }

        public Tuple<bool, string> GetDeviceKey()
        {
            var key = Preferences.Get(DeviceKeyName, null);
            if (string.IsNullOrEmpty(key))
            {
                key = Guid.NewGuid().ToString("N");
                Preferences.Set(DeviceKeyName, key);
            }
            return Tuple.Create(true, key);
        }

        public void RemoveDeviceKey()
        {
            Preferences.Set(DeviceKeyName, null);
        }

        public string GetNetworkOperatorName() => "";

        public void CheckPermissions(string[] permissions, Action<PermissionState> callback, int requestCode)
        {
            NativePermission.Ask(permissions, callback);
        }

        public List<ApplicationInformation> GetAppPermissionMockLocation() => new List<ApplicationInformation>();

        public string GetDatabasePath(string databaseName) => Path.Combine(FileSystem.AppDataDirectory, databaseName);

        public Thickness GetSafeAreaInset() => new Thickness(0);

        public void SetStatusBarColor(Color color)
        {
        }

        public void FinishActivity()
        {
            foreach (var activity in Android.App.ActivityThread.Activities)
            {
                activity.Finish();
            }
        }

        public void RestartActivity()
        {
            Application.Current?.SendStart();
        }

        public void NextToBackgroundApp()
        {
            Application.Current?.SendSleep();
        }
    }

    /// <summary>Android permissions by name, answered by the phone (DeviceState): one the user has not answered
    /// brings up the system dialog, and the answer is kept.</summary>
    public class NativePermission : INativePermission
    {
        public bool CheckStatus(string permission) => DeviceState.StatusOf(permission) == PermissionStatus.Granted;

        public bool CheckStatus(IReadOnlyCollection<string> permissions) => permissions.All(CheckStatus);

        public void Request(string[] permissions, Action<PermissionState> callback, int requestAppSetting)
        {
            Ask(permissions, callback);
        }

        public Task<PermissionStatus> RequestAsync(string permission) => DeviceState.RequestPermissionsAsync(permission);

        internal static async void Ask(string[] permissions, Action<PermissionState> callback)
        {
            var status = await DeviceState.RequestPermissionsAsync(permissions);
            callback?.Invoke(status == PermissionStatus.Granted ? PermissionState.Granted : PermissionState.Denied);
        }
    }

    public class DeviceToast : IToast
    {
        public void Show(string msg, ToastDuration duration)
        {
            Screen.Current.ShowToast(msg);
        }

        public void Hide()
        {
            Screen.Current.HideToast();
        }
    }

    /// <summary>The platform's push service (Firebase messaging): the phone's push token, made once and kept on the phone,
    /// is the app's at start; a push the phone receives (the screen's push command) goes to the app's receive path and to
    /// the notification bar, and tapping it there opens it through that path.</summary>
    public static class PushService
    {
        private const string TokenName = "PushToken";
        private static int _received;

        public static void Start()
        {
            var token = Preferences.Get(TokenName, null);
            if (string.IsNullOrEmpty(token))
            {
                token = Guid.NewGuid().ToString("N");
                Preferences.Set(TokenName, token);
            }
            CoreStore.Current.TokenFirebase = token;
            Screen.PushReceived = Received;
        }

        private static void Received(IDictionary<string, string> data)
        {
            NotificationManager.Current.Receive(new NotificationEventArgs(data, true));
            data.TryGetValue("title", out var title);
            data.TryGetValue("body", out var body);
            Screen.Current.ShowNotification("push" + ++_received, title ?? AppInfo.Name, body,
                () => NotificationManager.Current.Receive(new NotificationEventArgs(data, false)));
        }
    }

    /// <summary>The app's own notification in the notification bar; tapped, it only brings the app to the front.</summary>
    public class NotificationBar : INotificationBar
    {
        private const string Id = "app";

        public void Show(string title, string message)
        {
            Screen.Current.ShowNotification(Id, title, message);
        }

        public void Remove()
        {
            Screen.Current.RemoveNotification(Id);
        }
    }

    /// <summary>The phone's files: its shared storage is "storage" in the phone's home; a capture of the (text) screen is
    /// what it shows, saved under Pictures there.</summary>
    public class DeviceFileSystem : IFileSystem
    {
        public string PublicExternalFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "storage");

        public Task CaptureAndSaveAsync(string fileName, Action<string> callback, string title)
        {
            var path = Path.Combine(Directory.CreateDirectory(Path.Combine(PublicExternalFolder, "Pictures")).FullName, fileName);
            try
            {
                File.WriteAllText(path, Screen.Current.Text);
            }
            catch (IOException)
            {
                path = null;
            }
            callback?.Invoke(path);
            return Task.CompletedTask;
        }
    }

    /// <summary>The speech recognizer: it starts listening and ends with the words the phone hears (DeviceState.WordsToHear;
    /// none: an error).</summary>
    public class SpeechToText : ISpeechToText
    {
        public Action<CallbackStatus, string> Callback { get; set; }

        public void StartSpeechToText()
        {
            Callback?.Invoke(CallbackStatus.SpeechStart, null);
            var words = DeviceState.WordsToHear;
            Callback?.Invoke(string.IsNullOrEmpty(words) ? CallbackStatus.SpeechError : CallbackStatus.SpeechFinish, words);
        }
    }

    /// <summary>The SMS user-consent listener: no SMS reaches this phone (the stand-in server logs the code),
    /// so it only holds the app's callback until the app lets it go; the user types the code.</summary>
    public class SmsRetriever : IListenToSmsRetriever
    {
        private Action<bool, string> _callback;

        public void RegisterSmsUserConsentApi(Action<bool, string> callback)
        {
            _callback = callback;
        }

        public void UnregisterSmsUserConsentApi()
        {
            _callback = null;
        }
    }
}
