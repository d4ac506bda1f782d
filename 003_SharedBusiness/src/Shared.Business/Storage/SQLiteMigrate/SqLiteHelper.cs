/*
 * Copies the signed-in user from an earlier app's local storage into the current user store on the
 * first launch after install. Migrate picks a helper by SessionStore.Option.IsTaxiG7: the base
 * helper reads the first row of a user table in an SQLite file, while the G7 subclass reads a JSON
 * user profile from Android preferences. Each helper builds a User, inserts it through
 * UserDao.Insert and sets its State to mark the source; the base helper then drops the old table
 * and the G7 helper sets isSync on the stored profile. Failures are logged and caught so startup
 * continues.
 */
using System;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;
using SQLite;
using Xamarin.Essentials;

namespace Shared.Business.Storage.SQLiteMigrate
{
    /// <summary>
    /// Migrate ReactNative
    /// </summary>
    public static class SqLiteHelper
    {
        /// <summary>
        /// React Native
        /// </summary>
        /// 
        public static void Migrate()
        {
            // The cast gives the conditional a common type; either object is then run through the
            // virtual Migrate.
            var helper
                = SessionStore.Option.IsTaxiG7
                    ? (MigrateReactNative) new MigrateG7Caro()
                    : new MigrateReactNative();

            helper.Migrate();
        }

        /// <summary>
        /// Base helper; subclasses override Migrate and the per-platform steps, while DatabaseName
        /// and UpdateUser are private and so used only by this class's own code.
        /// </summary>
        private class MigrateReactNative
        {
            private string DatabaseName
            {
                get { return "react-taxi.db"; }
            }

            /// <summary>
            /// Runs only on the first launch ever of this install and only when
            /// Constants.IsReactNativeVersion is set, then dispatches by platform.
            /// </summary>
            public virtual void Migrate()
            {
                if (!VersionTracking.IsFirstLaunchEver)
                    return;

                if (!Constants.IsReactNativeVersion)
                    return;

                if (Utils.iOS)
                {
                    MigrateiOS();
                }
                else
                {
                    MigrateAndroid();
                }
            }

            protected virtual void MigrateiOS()
            {
                // Goes one level up from the public external folder into Library/LocalDatabase to
                // find the database.
                var olDatabasePath = Path.Combine(FileSystemService.Current.PublicExternalFolder, "..", "Library",
                    "LocalDatabase", DatabaseName);
                UpdateUser(olDatabasePath);
            }

            /// <summary>
            /// Update lại session cho User ReactNavite
            /// </summary>
            protected virtual void MigrateAndroid()
            {
                // Debug builds read the file from the public external folder under the package
                // name; other builds ask the native helper for the app's database path.
                string path =
                    Utils.IsDebug()
                        ? Path.Combine(FileSystemService.Current.PublicExternalFolder, AppInfo.PackageName, DatabaseName)
                        : NativeHelperService.Current.GetDatabasePath(DatabaseName);

                // No file means nothing to migrate, so the path is logged and the method returns.
                if (!File.Exists(path))
                {
                    Logger.Debug("MigrateAndroid = ", $"{path} không tồn tại");
                    return;
                }

                UpdateUser(path);
            }

            /// <summary>
            /// Only the first user row is read; with no row nothing is inserted.
            /// </summary>
            private static void UpdateUser(string path)
            {
                try
                {
                    // sqlite-net maps UserTable to a table of the same name by default, and its
                    // property names to column names.
                    var conn = new SQLiteConnection(path);
                    var item = conn.Table<UserTable>().FirstOrDefault();

                    if (item == null)
                        return;

                    Country country;

                    try
                    {
                        // naCode holds a JSON Country; if deserializing fails, the default country
                        // is used so the rest of the user still migrates.
                        country = JsonConvert.DeserializeObject<Country>(item.naCode);
                    }
                    catch (Exception ex)
                    {
                        country = Country.GetDefaultCountry();
                        Logger.Debug("UpdateUser naCode exception = ", ex);
                    }

                    // Email and name come from the new_email and new_name columns, and State
                    // records that this user came from this migration.
                    UserDao.Insert(new User
                    {
                        CreateTime = DateTime.Now.CurrentMillis(),
                        Phone = item.phone,
                        MyRefId = item.refId,
                        ClientId = item.clientId,

                        LiftBanTime = item.lift_ban_time,
                        Password = item.password,
                        RefIdTemp = item.ref_id_temp,
                        NaCode = country,
                        IsActive = item.is_active > 0, // 0 or 1
                        IsCheckRule = item.is_check_rule > 0, // 0 or 1
                        ProfileImageLocal = item.profile_image_local,
                        Uuid = item.uuid,

                        Email = item.new_email,
                        Name = item.new_name,
                        State = (int) StateUser.MigratedReactNative
                    });

                    // delete table user
                    conn.DropTable<UserTable>();
                    // Insert runs before the drop, so a failed insert leaves the old table in
                    // place and the exception is logged in the catch below.
                    conn.Close();
                }
                catch (Exception e)
                {
                    Logger.Debug("UpdateUser = ", e.ToString());
                }
            }

            /// <summary>
            /// Mirrors the old table's schema, so property names must match column names exactly;
            /// userId and create_date are read but not copied into the User.
            /// </summary>
            private class UserTable
            {
                [PrimaryKey] public int userId { get; set; }
                public string phone { get; set; }
                public string new_email { get; set; }
                public string new_name { get; set; }
                public string clientId { get; set; }
                public string naCode { get; set; }
                public int lift_ban_time { get; set; }
                public string password { get; set; }
                public string refId { get; set; }
                public string ref_id_temp { get; set; }
                public int is_active { get; set; }
                public string create_date { get; set; }
                public string uuid { get; set; }
                public int is_check_rule { get; set; }

                public string profile_image_local { get; set; }
            }
        }

        /// <summary>
        /// Variant for the G7 build, which migrates from Android preferences and does nothing on
        /// iOS.
        /// </summary>
        private class MigrateG7Caro : MigrateReactNative
        {
            /// <summary>
            /// Name of the Android preferences file holding the old profile, passed as the shared
            /// name to both Preferences.Get and Preferences.Set.
            /// </summary>
            private const string PrefFileName = "android_caro_pref_file";
            private const string PrefKeyUserProfile = "PREF_KEY_USER_PROFILE";

            protected string DatabaseName => "Caro_mvp.db";

            /// <summary>
            /// Same first-launch gate as the base class, but without the
            /// Constants.IsReactNativeVersion check.
            /// </summary>
            public override void Migrate()
            {
                if (!VersionTracking.IsFirstLaunchEver)
                    return;

                if (Utils.iOS)
                {
                    MigrateiOS();
                }
                else
                {
                    MigrateAndroid();
                }
            }

            /// <summary>
            /// Reads the old profile JSON, returns early when it is blank, and skips migration when
            /// the profile has no phone number or is already marked isSync.
            /// </summary>
            protected override void MigrateAndroid()
            {
                try
                {
                    UserProfile profile = null;

                    try
                    {
                        var prefString = Preferences.Get(PrefKeyUserProfile, string.Empty, PrefFileName);
                        Logger.WriteFile("MigrateG7Caro PrefKeyUserProfile = " + prefString);

                        if (string.IsNullOrWhiteSpace(prefString))
                            return;

                        // A parse failure is caught and logged, leaving profile null so the phone
                        // check below ends the migration.
                        profile = JsonConvert.DeserializeObject<UserProfile>(prefString);
                    }
                    catch (Exception e)
                    {
                        Logger.WriteFile("MigrateAndroid UserProfile Exception = ", e.Message);
                    }

                    // profile?.phone covers a null profile, and the short-circuit means isSync is
                    // read only when a phone exists.
                    if (string.IsNullOrWhiteSpace(profile?.phone) || profile.isSync)
                    {
                        Logger.Debug("Số điện thoại không tồn tại");
                        return;
                    }

                    // invite_code fills both MyRefId and RefIdTemp, and the country comes from
                    // GetDefaultCountry because the profile carries none.
                    var user =
                        new User
                        {
                            CreateTime = DateTime.Now.CurrentMillis(),
                            Phone = profile.phone,
                            MyRefId = profile.invite_code,
                            RefIdTemp = profile.invite_code,
                            NaCode = Country.GetDefaultCountry(),
                            ProfileImageLocal = profile.avatar,
                            Uuid = profile.uid,
                            Email = profile.tmp_email,
                            Name = profile.name,
                            State = (int) StateUser.MigratedG7Caro
                        };

                    UserDao.Insert(user);

                    // Mark migrate
                    profile.isSync = true;
                    // Writing the profile back with isSync set makes a later run stop at the check
                    // above instead of inserting the user twice; it goes to the same preferences
                    // file it was read from.
                    Preferences.Set(PrefKeyUserProfile, JsonConvert.SerializeObject(profile), PrefFileName);
                }
                catch (Exception e)
                {
                    Logger.WriteFile($"MigrateG7Caro MigrateAndroid Exception ={e.Message}");
                }
            }

            /// <summary>
            /// Left empty, so the G7 build migrates nothing on iOS.
            /// </summary>
            protected override void MigrateiOS()
            {
            }

            /// <summary>
            /// App Caro đã custom khách đặt xe
            /// </summary>
            private class UserProfile
            {
                /// <summary>
                /// avatar has no JsonProperty, so Newtonsoft.Json matches it by property name; each
                /// attribute below repeats its own property name.
                /// </summary>
                public string avatar { get; set; }
                [JsonProperty("booking_total")] public int booking_total { get; set; }
                [JsonProperty("created_at")] public long created_at { get; set; }
                [JsonProperty("distance_total")] public float distance_total { get; set; }
                [JsonProperty("email")] public string email { get; set; }
                [JsonProperty("email_validate")] public bool email_validate { get; set; }
                [JsonProperty("invite_code")] public string invite_code { get; set; }
                [JsonProperty("name")] public string name { get; set; }
                [JsonProperty("phone")] public string phone { get; set; }
                [JsonProperty("rating")] public float rating { get; set; }
                [JsonProperty("status")] public string status { get; set; }
                [JsonProperty("tmp_email")] public string tmp_email { get; set; }
                [JsonProperty("uid")] public string uid { get; set; }
                [JsonProperty("updated_at")] public long updated_at { get; set; }
                [JsonProperty("isSync")] public bool isSync { get; set; } //mark da migrate len taxi_plus
            }
        }
    }
}
