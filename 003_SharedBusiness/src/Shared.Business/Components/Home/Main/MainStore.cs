/*
 * Static key-value store for main booking screen state, shared process-wide and held in a
 * ConcurrentDictionary keyed by MainStoreKey. Typed properties such as FuseLocationConnection wrap
 * the generic get and set helpers. Clear empties every entry.
 */
using System.Collections.Concurrent;
using Shared.Core.JLocation;

namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// Lưu trữ các giá trị trong màn hình main booking
    /// </summary>
    public static class MainStore
    {
        public static void Init()
        {
        }

        private static ConcurrentDictionary<MainStoreKey, object> _properties = new ConcurrentDictionary<MainStoreKey, object>();

        private static ConcurrentDictionary<MainStoreKey, object> Properties
        {
            get
            {
                // Recreates the dictionary if the field was ever nulled; the initializer normally
                // sets it.
                _properties ??= new ConcurrentDictionary<MainStoreKey, object>();
                return _properties;
            }
        }

        private static void SetProperties(MainStoreKey key, object obj)
        {
            Properties[key] = obj;
        }

        private static T GetProperties<T>(MainStoreKey key, T defaultValue = default)
        {
            // A missing key stores the default and returns it, so a first read of
            // FuseLocationConnection yields Connect and records it; a stored value of another type
            // fails the cast.
            if (Properties.ContainsKey(key))
            {
                return (T)Properties[key];
            }

            Properties[key] = defaultValue;
            return defaultValue;
        }

        public static void Clear()
        {
            Properties.Clear();
        }

        /// <summary>
        /// ConnectLocationBestClass status
        /// </summary>
        public static FuseLocationStatus FuseLocationConnection
        {
            get => GetProperties(MainStoreKey.ConnectFuseLocation, FuseLocationStatus.Connect);
            set => SetProperties(MainStoreKey.ConnectFuseLocation, value);
        }
    }
}
