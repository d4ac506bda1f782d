/*
 * Static resource store shared by every derived class, such as Strings and Images. Dictionary
 * resolves to Application.Current.Resources when one exists and to a private fallback otherwise.
 * Get and GetByPlatform read an entry by key and return a caller-supplied default when the key is
 * missing or the entry cannot be cast. Add, AddByPlatform and AddByLanguage write entries; the
 * last two wrap per-platform or per-language values, which GetByPlatform and Strings unwrap.
 */
using System;
using System.Collections.Generic;
using Shared.Core.Log;
using Xamarin.Forms;

namespace Shared.Core.Resources
{
    public partial class ResValue
    {
        private static IDictionary<string, object> _dictionary;
        protected static IDictionary<string, object> Dictionary
        {
            get
            {
                // Re-checked on every access: once the application has resources, its dictionary
                // replaces the field, so entries kept from Init or from earlier Add calls are no
                // longer consulted.
                if (Application.Current?.Resources == null)
                {
                    // ??= keeps a single fallback dictionary across calls for as long as no
                    // application resources exist.
                    _dictionary ??= new Dictionary<string, object>();
                }
                else
                {
                    _dictionary = Application.Current.Resources;
                }
                return _dictionary;
            }
            set => _dictionary = value;
        }

        public static void Init(IDictionary<string, object> dictionary)
        {
            Dictionary = dictionary;
        }

        public static T Get<T>(string keyName, T def)
        {
            if(Dictionary.TryGetValue(keyName, out var retVal))
            {
                try
                {
                    // A boxed value of another type, such as an int read as double, throws
                    // InvalidCastException; the exception is logged and the method falls back to
                    // def.
                    return (T) retVal;
                }
                catch(Exception e)
                {
                    Logger.Debug($"Get KeyName = {keyName} retVal = {retVal} e = {e}");
                }
            }
            return def;
        }

        public static bool GetBoolean(string keyName, bool def = false)
        {
            return Get(keyName, def);
        }

        public static T GetByPlatform<T>(string keyName, T iOs, T android)
        {
            if (Dictionary.TryGetValue(keyName, out var retVal))
            {
                try
                {
                    if (retVal is AnyPlatform<T> anyPlatform)
                    {
                        // iOS gets the iOS member; every other platform gets Android.
                        return Device.RuntimePlatform == Device.iOS ? anyPlatform.iOS : anyPlatform.Android;
                    }
                    return (T) retVal;
                }
                catch (Exception e)
                {
                    Logger.Debug($"Get KeyName = {keyName} retVal = {retVal} e = {e}");
                }
            }
            return Device.RuntimePlatform == Device.iOS ? iOs : android;
        }

        public static T GetDefaultByPlatform<T>(T iOs, T android)
        {
            return Device.RuntimePlatform == Device.iOS ? iOs : android;
        }

        public static void Add(string keyName, object value)
        {
            Dictionary[keyName] = value;
        }

        public static void Remove(string keyName)
        {
            Dictionary.Remove(keyName);
        }

        /// <summary>
        /// Takes Android before iOS, the reverse of the order of GetByPlatform's default arguments.
        /// </summary>
        public static void AddByPlatform<T>(string keyName, T android, T iOs)
        {
            Add(keyName, new AnyPlatform<T>
            {
                Android = android,
                iOS = iOs
            });
        }

        public static void AddByLanguage<T>(string keyName, T vn, T en, T zh = default)
        {
            Add(keyName, new AnyLanguage<T>
            {
                Vn = vn,
                En = en,
                Zh = zh
            });
        }
    }

    public class AnyPlatform<T>
    {
        public T Android { get; set; }
        public T iOS { get; set; }
    }

    public partial class AnyLanguage<T>
    {
        public T Vn { get; set; }
        public T En { get; set; }
        public T Zh { get; set; }
    }
}
