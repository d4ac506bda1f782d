// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.IO;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The phone as the host shell or a test sets it: every device fact of this stand-in
    /// (location, network, permission answers, app identity, display) is read from here, and
    /// what the app hands to the device (opened URIs, dialed numbers, shares, clipboard) is kept here.
    /// </summary>
    public static class DeviceState
    {
        private static readonly object Gate = new object();
        private static string _appDataDirectory = Path.Combine(Path.GetTempPath(), "BelroZo", "AppData");
        private static NetworkAccess _networkAccess = NetworkAccess.Internet;

        /// <summary>The app's private data folder (Preferences files live here).</summary>
        public static string AppDataDirectory
        {
            get { Directory.CreateDirectory(_appDataDirectory); return _appDataDirectory; }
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

        /// <summary>Setting it raises Connectivity.ConnectivityChanged when the value changes.</summary>
        public static NetworkAccess NetworkAccess
        {
            get { return _networkAccess; }
            set
            {
                if (_networkAccess == value) return;
                _networkAccess = value;
                Connectivity.RaiseChanged(value);
            }
        }

        /// <summary>Current status of each permission (by permission class); absent: PermissionUnknownStatus.</summary>
        public static Dictionary<Type, PermissionStatus> Permissions { get; } = new Dictionary<Type, PermissionStatus>();
        public static PermissionStatus PermissionUnknownStatus { get; set; } = PermissionStatus.Unknown;

        /// <summary>What the user answers when the app asks for a permission (by class); absent: PermissionDefaultAnswer.</summary>
        public static Dictionary<Type, PermissionStatus> PermissionAnswers { get; } = new Dictionary<Type, PermissionStatus>();
        public static PermissionStatus PermissionDefaultAnswer { get; set; } = PermissionStatus.Granted;

        /// <summary>The contact the user picks when the app opens the contact picker (null: cancelled).</summary>
        public static Contact ContactToPick { get; set; }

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
