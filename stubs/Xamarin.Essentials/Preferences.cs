// Stand-in for Xamarin.Essentials (not served here): only the members this project calls, written from its callers.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    /// <summary>Key/value settings: one JSON file per store (sharedName) in FileSystem.AppDataDirectory, written on each change.</summary>
    public static class Preferences
    {
        private const string DefaultStore = "preferences";
        private static readonly object Gate = new object();
        private static readonly Dictionary<string, Dictionary<string, string>> Stores = new Dictionary<string, Dictionary<string, string>>();

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, null);

        public static string Get(string key, string defaultValue, string sharedName)
        {
            lock (Gate)
            {
                return Load(sharedName).TryGetValue(key, out var value) ? value : defaultValue;
            }
        }

        public static int Get(string key, int defaultValue)
        {
            var text = Get(key, null, null);
            return text == null ? defaultValue : int.Parse(text, CultureInfo.InvariantCulture);
        }

        public static long Get(string key, long defaultValue)
        {
            var text = Get(key, null, null);
            return text == null ? defaultValue : long.Parse(text, CultureInfo.InvariantCulture);
        }

        public static bool Get(string key, bool defaultValue)
        {
            var text = Get(key, null, null);
            return text == null ? defaultValue : bool.Parse(text);
        }

        public static void Set(string key, string value) => Set(key, value, null);

        /// <summary>A null value removes the key.</summary>
        public static void Set(string key, string value, string sharedName)
        {
            lock (Gate)
            {
                var store = Load(sharedName);
                if (value == null)
                {
                    store.Remove(key);
                }
                else
                {
                    store[key] = value;
                }
                // Each change rewrites the store's whole JSON file before returning, where the
                // library on Android keeps these values in SharedPreferences.
                File.WriteAllText(PathOf(sharedName), JsonSerializer.Serialize(store));
            }
        }

        public static void Set(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture), null);

        public static void Set(string key, long value) => Set(key, value.ToString(CultureInfo.InvariantCulture), null);

        public static void Set(string key, bool value) => Set(key, value.ToString(CultureInfo.InvariantCulture), null);

        private static string PathOf(string sharedName)
        {
            var name = string.IsNullOrEmpty(sharedName) ? DefaultStore : sharedName;
            foreach (var c in Path.GetInvalidFileNameChars())
            {
                // Characters not allowed in a file name become '_' here, so the sharedNames "a/b"
                // and "a_b" share one file; Android's SharedPreferences throws on a name that
                // holds a path separator.
                name = name.Replace(c, '_');
            }
            return Path.Combine(FileSystem.AppDataDirectory, name + ".json");
        }

        // cached by file path, so a host that points AppDataDirectory elsewhere gets that folder's stores
        private static Dictionary<string, string> Load(string sharedName)
        {
            var path = PathOf(sharedName);
            if (!Stores.TryGetValue(path, out var store))
            {
                store = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                    : new Dictionary<string, string>();
                Stores[path] = store;
            }
            return store;
        }
    }
}
