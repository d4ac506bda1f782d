// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The phone as the host shell or a test sets it: every device fact of this stand-in
    /// (location, network, permission answers, app identity, display) is read from here, and
    /// what the app hands to the device (opened URIs, dialed numbers, shares, clipboard) is kept here.
    /// The phone is the user's HOME: a new HOME is a new phone.
    /// </summary>
    public static class DeviceState
    {
        private static readonly object Gate = new object();
        private static string _appDataDirectory;

        // the app's HTTP stacks (HttpClient, and HttpWebRequest under RestSharp) go through the phone's network: while it
        // is off, a request goes to a proxy that is not there and fails at once, as on a phone without a network
        static DeviceState()
        {
#pragma warning disable SYSLIB0014
            HttpClient.DefaultProxy = WebRequest.DefaultWebProxy = new NoNetwork();
#pragma warning restore SYSLIB0014
        }

        private sealed class NoNetwork : IWebProxy
        {
            public ICredentials Credentials { get; set; }

            public Uri GetProxy(Uri destination) => new Uri("http://127.0.0.1:0");

            public bool IsBypassed(Uri host) => NetworkAccess != NetworkAccess.None;
        }

        /// <summary>The app's private data folder (Preferences files live here): by default the personal folder of
        /// the phone's HOME ($HOME/Documents), as the app's files folder is its personal folder on Android.</summary>
        public static string AppDataDirectory
        {
            get
            {
                var dir = _appDataDirectory ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify);
                Directory.CreateDirectory(dir);
                return dir;
            }
            set { _appDataDirectory = value; }
        }

        /// <summary>The app's cache folder; by default "cache" under the data folder.</summary>
        public static string CacheDirectory { get; set; }

        // the app
        public static string AppName { get; set; } = "BelroZo";
        public static string PackageName { get; set; } = "BelroZo.Droid";
        public static string AppVersion { get; set; } = "1.0.0";
        public static string AppBuild { get; set; } = "1";

        // the phone
        public static string Manufacturer { get; set; } = "Stand-in";
        public static string Model { get; set; } = "Stand-in phone";
        public static string DeviceName { get; set; } = "Stand-in phone";
        public static string OsVersion { get; set; } = "13";
        public static DeviceIdiom Idiom { get; set; } = DeviceIdiom.Phone;
        public static DevicePlatform Platform { get; set; } = DevicePlatform.Android;
        public static DisplayInfo Display { get; set; } = new DisplayInfo(1080, 1920, 3);

        /// <summary>The last fix the location service has (null: none yet).</summary>
        public static Location Location { get; set; }

        /// <summary>The network (off: none, as in flight mode), kept in the phone's settings; setting it raises
        /// Connectivity.ConnectivityChanged when the value changes.</summary>
        public static NetworkAccess NetworkAccess
        {
            get { lock (Gate) return Phone.NetworkOff ? NetworkAccess.None : NetworkAccess.Internet; }
            set
            {
                lock (Gate)
                {
                    if (Phone.NetworkOff == (value == NetworkAccess.None)) return;
                    Phone.NetworkOff = value == NetworkAccess.None;
                    Save();
                }
                Connectivity.RaiseChanged(value);
            }
        }

        /// <summary>The location service (GPS) switch of the phone's settings; while off there is no fix.</summary>
        public static bool LocationServiceEnabled
        {
            get { lock (Gate) return !Phone.LocationServiceOff; }
            set { lock (Gate) { Phone.LocationServiceOff = !value; Save(); } }
        }

        /// <summary>The system's permission dialog (the device's screen sets it): asks the user for the permissions
        /// (Android names) and ends with true (allowed), false (denied) or null (dismissed).</summary>
        public static Func<string[], Task<bool?>> PermissionDialog { get; set; }

        /// <summary>Granted when every permission is, Denied when the user denied one, else Unknown (never answered).</summary>
        public static PermissionStatus StatusOf(params string[] permissions)
        {
            lock (Gate)
            {
                var statuses = permissions.Select(p => Phone.Permissions.TryGetValue(p, out var status) ? status : PermissionStatus.Unknown).ToList();
                return statuses.Contains(PermissionStatus.Denied) ? PermissionStatus.Denied
                    : statuses.All(s => s == PermissionStatus.Granted) ? PermissionStatus.Granted
                    : PermissionStatus.Unknown;
            }
        }

        /// <summary>Keeps the user's answer for the permissions (Unknown forgets it), as the phone's settings do.</summary>
        public static void SetPermission(PermissionStatus status, params string[] permissions)
        {
            lock (Gate)
            {
                foreach (var permission in permissions)
                {
                    if (status == PermissionStatus.Unknown) Phone.Permissions.Remove(permission);
                    else Phone.Permissions[permission] = status;
                }
                Save();
            }
        }

        /// <summary>The app asks for the permissions: what the user has answered stands; if they have not, the system
        /// dialog asks them and their answer is kept (dismissing it answers nothing: denied this time).</summary>
        public static async Task<PermissionStatus> RequestPermissionsAsync(params string[] permissions)
        {
            var status = StatusOf(permissions);
            if (status != PermissionStatus.Unknown || PermissionDialog == null)
                return status == PermissionStatus.Granted ? status : PermissionStatus.Denied;
            var asked = permissions.Where(p => StatusOf(p) == PermissionStatus.Unknown).ToArray();
            var allowed = await PermissionDialog(asked);
            if (allowed == null)
                return PermissionStatus.Denied;
            SetPermission(allowed.Value ? PermissionStatus.Granted : PermissionStatus.Denied, asked);
            return StatusOf(permissions);
        }

        // the phone's settings (permission answers by Android name, network, location service), kept by its system
        // in a file under HOME
        private sealed class Settings
        {
            public Dictionary<string, PermissionStatus> Permissions { get; set; } = new Dictionary<string, PermissionStatus>();

            public bool NetworkOff { get; set; }

            public bool LocationServiceOff { get; set; }
        }

        private static string _settingsFile;
        private static Settings _settings;

        private static Settings Phone
        {
            get
            {
                var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".phone-settings.json");
                if (file != _settingsFile)
                {
                    _settings = File.Exists(file) ? JsonSerializer.Deserialize<Settings>(File.ReadAllText(file)) : new Settings();
                    _settingsFile = file;
                }
                return _settings;
            }
        }

        private static void Save()
        {
            var phone = Phone;
            File.WriteAllText(_settingsFile, JsonSerializer.Serialize(phone));
        }

        /// <summary>The contact the user picks when the app opens the contact picker (null: cancelled).</summary>
        public static Contact ContactToPick { get; set; }

        /// <summary>The words the phone hears when the app listens (null: none).</summary>
        public static string WordsToHear { get; set; }

        /// <summary>Path of the photo the user picks or takes (null: cancelled).</summary>
        public static string PhotoToPick { get; set; }

        public static string ClipboardText { get; set; }

        /// <summary>URIs handed to the browser, the map app or other apps, in order.</summary>
        public static List<string> OpenedUris { get; } = new List<string>();
        public static List<string> DialedNumbers { get; } = new List<string>();
        public static List<ShareTextRequest> Shared { get; } = new List<ShareTextRequest>();

        internal static void Record(List<string> list, string value)
        {
            lock (Gate) list.Add(value);
        }
    }
}
