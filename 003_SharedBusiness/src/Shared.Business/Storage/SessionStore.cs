/*
 * Holds app-wide session data in one instance reached through Current: the user, language,
 * location, region and company lists, and the active booking. Init must run before ActiveBooked is
 * used, since the booking store is created only there. Init also resets the user and notification
 * count and clears the lists, then sets up text for the chosen language. The language is kept in
 * CoreStore and mirrored to NetStore as its description string.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using FFImageLoading;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Shared.Business.PartnerResource;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Extender;
using Shared.Core.StoragePreference;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Storage
{
    public class SessionStore
    {
        private User _user;

        private int _notificationNumber;

        public static SessionStore Current { get; } = new SessionStore();

        private SessionStore()
        {
        }

        public List<Company> Companies { get; set; }
        public List<VehicleType> VehicleTypes { get; set; }
        public IDictionary<int, Models.RegionArea> Regions { get; set; }

        public List<RatingStarModel> RatingStars { get; set; }

        /// <summary>
        /// The getter reads CoreStore, so this property and CoreStore always agree. The network
        /// store gets the enum's Description text, not the enum value.
        /// </summary>
        public LocaleLanguage Language
        {
            get => CoreStore.Current.Language;
            set
            {
                CoreStore.Current.Language = value;
                NetStore.Current.Language = value.GetEnumAttribute<DescriptionAttribute>().Description;
            }
        }

        /// <summary>
        /// Stays at latitude 0, longitude 0 until CurrentLocation is set.
        /// </summary>
        private Position _currentLocation = new Position(0, 0);
        /// <summary>
        /// SetLanguage runs first and InitStringByLanguage last, so the strings are built for the
        /// language just chosen. The lists are emptied in place rather than replaced, and they stay
        /// null if they were null.
        /// </summary>
        public static void Init()
        {
            SetLanguage();
            Current._user = new User();
            Current._activeBookedStore = new ActiveBookedStore();
            Current._notificationNumber = 0;
            Current.Companies?.Clear();
            Current.Regions?.Clear();
            Current.VehicleTypes?.Clear();
            Current.BookSchedule = null;
            Option.InitStringByLanguage?.Invoke();
        }

        public static void RegistryDomain(string ipAddress, int port, string http, string admin = null)
        {
            Net.RegistryMajorDomain(ipAddress, port, http, admin);
        }

        public static void RegistryMinorDomain(string ipAddress, int port, string http, string admin = null)
        {
            Net.RegistryMinorDomain(ipAddress, port, http, admin);
        }

        public static NetStore Net => NetStore.Current;

        public BookSchedule BookSchedule { get; set; }
        public MemberCardModel MemberCardModel { get; set; }

        public static User User
        {
            get => Current._user;
            set => Current._user = value;
        }

        public static bool IsEn => Current.Language == LocaleLanguage.English;
        public static bool IsVn => Current.Language == LocaleLanguage.Vietnamese;

        /// <summary>
        /// Returns en only when the language is English and en has non-blank text. For example,
        /// with English set and en empty, vn is returned.
        /// </summary>
        public static string GetDefaultStrings(string vn, string en)
        {
            return !IsEn || string.IsNullOrWhiteSpace(en) ? vn : en;
        }

        public static double CurrentLat => Current._currentLocation.Latitude;

        public static double CurrentLng => Current._currentLocation.Longitude;

        public static Position CurrentLocation
        {
            get => Current._currentLocation;
            set => Current._currentLocation = value;
        }

        /// <summary>
        /// Created on first read when nothing is assigned, so this never returns null, even after
        /// null is set.
        /// </summary>
        public static PartnerResourceOption Option
        {
            get
            {
                var instance = Current;
                return instance._partnerResourceOption ?? (instance._partnerResourceOption = new PartnerResourceOption());
            }
            set => Current._partnerResourceOption = value;
        }

        private PartnerResourceOption _partnerResourceOption;

        private ActiveBookedStore _activeBookedStore;
        /// <summary>
        /// Null until Init has run.
        /// </summary>
        public static ActiveBookedStore ActiveBooked => Current._activeBookedStore;

        public double HeightPage { get; set; }

        public int NotificationNumber
        {
            get => Current._notificationNumber;
            set => Current._notificationNumber = value;
        }

        #region command

        /// <summary>
        /// A language saved in preferences wins. Otherwise the device's two-letter ISO language
        /// code is compared with the Description of Vietnamese, English and Chinese, and Vietnamese
        /// is used when none matches. The result is saved, so later starts take the stored-language
        /// branch.
        /// </summary>
        public static void SetLanguage()
        {
            var storageLanguage = SharedPreference.Language;
            if (storageLanguage == LocaleLanguage.NotFound)
            {
                var twoStaticLanguage = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                var langVn = LocaleLanguage.Vietnamese.GetEnumAttribute<DescriptionAttribute>().Description;
                var langEn = LocaleLanguage.English.GetEnumAttribute<DescriptionAttribute>().Description;
                var LangCn = LocaleLanguage.Chinese.GetEnumAttribute<DescriptionAttribute>().Description;
                if (twoStaticLanguage == langVn)
                {
                    Current.Language = LocaleLanguage.Vietnamese;
                }
                else if (twoStaticLanguage == langEn)
                {
                    Current.Language = LocaleLanguage.English;
                }
                else if (twoStaticLanguage == LangCn)
                {
                    Current.Language = LocaleLanguage.Chinese;
                }
                else
                {
                    Current.Language = LocaleLanguage.Vietnamese;
                }

                SharedPreference.Language = Current.Language;
            }
            else
            {
                Current.Language = storageLanguage;
            }
        }
        #endregion
    }
}
