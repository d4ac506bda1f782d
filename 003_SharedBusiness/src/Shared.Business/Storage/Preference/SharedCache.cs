/*
 * Exposes app settings as static properties over key-value preferences. Object-valued settings go
 * through GetObject and SetObject from the SharedPreference base class, each with a fallback
 * argument, while scalar settings call Xamarin.Essentials Preferences directly with a default per
 * key. Two read-marker sets are kept as a semicolon-separated list of integer ids under a single
 * string key each. Each property reads or writes storage on every access, with nothing held in
 * memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shared.Business.Resources;
using Shared.Connect.Model;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.StoragePreference;
using Xamarin.Essentials;

namespace Shared.Business.Storage.Preference
{
    public class SharedCache : SharedPreference
    {
        /// <summary>
        /// These key strings are what gets persisted; renaming one leaves previously stored values
        /// unreachable.
        /// </summary>
        private const string KeyTimeWaitSms = "TIME_WAIT_SMS";
        private const string KeyTimeWaitSmsV2 = "TIME_WAIT_SMS_V2";
        private const string KeyLastestLocation = "LASTEST_LOCATION";
        private const string KeyOldVersionApp = "APP_VERION";
        private const string KeyLibVersionApp = "LIB_APP_VERION";
        private const string KeyRegisterUuid = "REGISTER_UUID";
        private const string LogFileNameKey = "LOG_FILE_NAME";
        private const string TokenKeyFirebaseKey = "NotificationTokenKey";
        private const string DeveloperKey = "DEVELOPER";
        private const string AppIdKey = "APP_ID";
        private const string DontAllowLocationKey = "DontAllowLocation";
        private const string OverViewKey = "OverView";
        private const string NotifyReadKey = "NotifyRead";
        private const string PromotionNewsReadKey = "PromotionNewsReads";
        private const string KeyLastSyncTime = "KeyLastSyncTime";

        /// <summary>
        /// Used both to join ids when writing and to split them when reading, so the two sides stay
        /// in step.
        /// </summary>
        private static readonly char[] charSeparators = { ';' };

        /// <summary>
        /// The fallback passed to GetObject is null, so callers get null when nothing is stored
        /// here.
        /// </summary>
        public static SharedTimeWaitSms TimeWaitSmsV2
        {
            get { return GetObject<SharedTimeWaitSms>(KeyTimeWaitSmsV2, null); }
            set { SetObject(KeyTimeWaitSmsV2, value); }
        }

        public static PreferenceVersionApp OldVersionApp
        {
            // The fallback is a new PreferenceVersionApp, whose two versions are 0.
            get { return GetObject(KeyOldVersionApp, new PreferenceVersionApp()); }
            set { SetObject(KeyOldVersionApp, value); }
        }

        public static PreferenceVersionApp LibVersionApp
        {
            get { return GetObject(KeyLibVersionApp, new PreferenceVersionApp()); }
            set { SetObject(KeyLibVersionApp, value); }
        }

        /// <summary>
        /// The getter does not return null: a missing stored address, or one at the origin per
        /// IsOrigin, is replaced by a new Address built from Constants.DefaultLocation and
        /// Constants.DefaultAddress.
        /// </summary>
        public static Address LastLocation
        {
            get
            {
                var address = GetObject<Address>(KeyLastestLocation, null);
                if (address != null && !address.IsOrigin())
                    return address;

                return new Address
                {
                    Lat = Constants.DefaultLocation.Latitude.Float(),
                    Lng = Constants.DefaultLocation.Longitude.Float(),
                    Name = Constants.DefaultAddress,
                    FormattedAddress = Constants.DefaultAddress
                };
            }
            // Stores the value as given; an origin address written here still reads back as the
            // default location.
            set { SetObject(KeyLastestLocation, value); }
        }

        public static string RegisterUuid
        {
            get { return Preferences.Get(KeyRegisterUuid, string.Empty); }
            set { Preferences.Set(KeyRegisterUuid, value); }
        }

        public static long LastSyncTime
        {
            // Zero when no sync time has been stored.
            get { return Preferences.Get(KeyLastSyncTime, 0L); }
            set { Preferences.Set(KeyLastSyncTime, value); }
        }

        public static string LogFileName
        {
            get { return Preferences.Get(LogFileNameKey, string.Empty); }
            set { Preferences.Set(LogFileNameKey, value); }
        }

        public static string TokenKeyFirebase
        {
            get { return Preferences.Get(TokenKeyFirebaseKey, string.Empty); }
            set { Preferences.Set(TokenKeyFirebaseKey, value); }
        }

        public static bool IsUseServerTest
        {
            get { return Preferences.Get(DeveloperKey, false); }
            set { Preferences.Set(DeveloperKey, value); }
        }

        public static string AppId
        {
            // Defaults to null, unlike the other string settings here, which default to an empty
            // string.
            get { return Preferences.Get(AppIdKey, null); }
            set { Preferences.Set(AppIdKey, value); }
        }

        public static bool DontAllowLocation
        {
            get { return Preferences.Get(DontAllowLocationKey, false); }
            set { Preferences.Set(DontAllowLocationKey, value); }
        }

        public static bool IsShowOverView
        {
            // Defaults to true, so it reads true until something stores false.
            get { return Preferences.Get(OverViewKey, true); }
            set { Preferences.Set(OverViewKey, value); }
        }

        /// <summary>
        /// Reading splits the stored text into ids and maps each id to its own text, so the values
        /// given to the setter are not kept. Example: setting {3:"x", 17:"y"} stores "3;17;", which
        /// reads back as {3:"3", 17:"17"}. int.Parse throws on a non-numeric entry, and
        /// ToDictionary throws if an id appears twice.
        /// </summary>
        public static Dictionary<int, string> NotifyReads
        {
            get
            {
                var stored = Preferences.Get(NotifyReadKey, null);
                if (string.IsNullOrWhiteSpace(stored))
                    return new Dictionary<int, string>();

                return stored.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries)
                    .ToDictionary(s => int.Parse(s), s => s);
            }
            set
            {
                // A null or empty dictionary leaves the stored list unchanged, so this setter
                // cannot clear it.
                if (value == null || value.Empty())
                    return;

                var builder = new StringBuilder();
                foreach (var item in value)
                {
                    // Each key is followed by a separator, leaving a trailing ';' that
                    // RemoveEmptyEntries drops on reading.
                    builder.Append(item.Key);
                    builder.Append(charSeparators[0]);
                }

                Preferences.Set(NotifyReadKey, builder.ToString());
            }
        }

        /// <summary>
        /// Same encoding and rules as NotifyReads, kept under its own key.
        /// </summary>
        public static Dictionary<int, string> PromotionNewsReads
        {
            get
            {
                var stored = Preferences.Get(PromotionNewsReadKey, null);
                if (string.IsNullOrWhiteSpace(stored))
                    return new Dictionary<int, string>();

                return stored.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries)
                    .ToDictionary(s => int.Parse(s), s => s);
            }
            set
            {
                if (value == null || value.Empty())
                    return;

                var builder = new StringBuilder();
                foreach (var item in value)
                {
                    builder.Append(item.Key);
                    builder.Append(charSeparators[0]);
                }

                Preferences.Set(PromotionNewsReadKey, builder.ToString());
            }
        }
    }
}
