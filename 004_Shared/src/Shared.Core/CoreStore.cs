/*
 * Holds mutable app-wide state in one lazily created instance reached through Current. It stores a
 * stop flag, language, push token and last notification, application id, app name, a time offset
 * and an advertising setting. The properties have no locking, so readers see whatever was last
 * assigned.
 */
using System;
using Shared.Core.Constant;
using Shared.Core.FcmApns;
using Xamarin.Essentials;

namespace Shared.Core
{
    public class CoreStore
    {
        private const int DeltaTimeWithServer = 25200;

        //singleton
        private static readonly Lazy<CoreStore>
            Lazy = new Lazy<CoreStore>(() => new CoreStore(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// With PublicationOnly, concurrent first readers may each build an instance, but all of
        /// them get the one published first.
        /// </summary>
        public static CoreStore Current => Lazy.Value;

        public bool IsStopped { get; set; }

        public LocaleLanguage Language { get; set; }

        public string TokenFirebase { get; set; }
        public NotificationEventArgs NotificationEventArgs { get; set; }
        public string ApplicationId { get; set; }

        /// <summary>
        /// Read from AppInfo.Name when the instance is created.
        /// </summary>
        public string AppName { get; set; } = AppInfo.Name;

        /// <summary>
        /// Holds the DeltaTimeWithServer constant until something assigns a value.
        /// </summary>
        public long DeltaTime { get; set; } = DeltaTimeWithServer;

        public AdvertisementModel AppsFlyer { get; set; }
    }

    public class AdvertisementModel
    {
        public string Key { get; set; }
        public bool State { get; set; }
    }
}
