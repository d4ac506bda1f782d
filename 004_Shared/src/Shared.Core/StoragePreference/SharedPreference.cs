/*
 * Stores reference-type objects as JSON strings in Xamarin.Essentials Preferences, and the app
 * language as an int. GetObject and SetObject reject value types with an ArgumentException, so
 * ints or bools must go through Preferences directly. Both catch serialization failures and log
 * them, and a failed read falls back to the caller's default.
 */
using System;
using Newtonsoft.Json;
using Shared.Core.Constant;
using Shared.Core.Log;
using Xamarin.Essentials;

namespace Shared.Core.StoragePreference
{
    /// <summary>
    /// Shared preference.
    /// </summary>
    public class SharedPreference
    {
        /// <summary>
        /// Key store language
        /// </summary>
        const string KeyLanguage = "LANGUAGE";

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <returns>The object.</returns>
        /// <param name="key">Key.</param>
        /// <param name="define">Define.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        protected static T GetObject<T>(string key, T define = default(T))
        {
            if (typeof(T).IsValueType)
            {
                throw new ArgumentException("Sửa dụng Preferences.Get để thay thế");
            }

            // A missing key comes back as null, and blank text counts as absent, so the default is
            // returned.
            var json = Preferences.Get(key, null);
            if (string.IsNullOrWhiteSpace(json))
            {
                return define;
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception)
            {
                // Malformed or mismatched JSON is logged with its key and raw text, and the
                // default is returned instead of throwing.
                Logger.Debug("SharedCache GetObject =>", $"{key} ==={json}", null);
                return define;
            }
        }

        /// <summary>
        /// Sets the object.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        protected static void SetObject<T>(string key, T value)
        {
            if (typeof(T).IsValueType)
            {
                throw new ArgumentException("Sửa dụng Preferences.Set để thay thế");
            }

            if (value == null)
            {
                // Null is stored as null, so a later GetObject finds no text and returns its
                // default.
                Preferences.Set(key, null);
                return;
            }
            try
            {
                Preferences.Set(key, JsonConvert.SerializeObject(value));
            }
            catch (Exception ex)
            {
                // When serialization fails nothing is written, so the previously stored value
                // stays in place.
                Logger.Debug("SharedCache SetObject", ex.Message, null);
            }
        }

        #region Current language


        /// <summary>
        /// Gets or sets the language.
        /// <value>The language.</value>
        /// </summary>
        public static LocaleLanguage Language
        {
            get
            {
                // If the key was never set this gives -1, which is cast to LocaleLanguage whether
                // or not that value is a member.
                return (LocaleLanguage)Preferences.Get(KeyLanguage, -1);
            }
            set
            {
                Preferences.Set(KeyLanguage, (int)value);
            }
        }
        #endregion
    }
}
