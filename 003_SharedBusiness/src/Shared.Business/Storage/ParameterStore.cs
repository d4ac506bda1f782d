/*
 * Keeps one process-wide dictionary of values handed between parts of the app, keyed only by the
 * ParameterStoreKey name. Set stores or overwrites, Get reads with a type check, and GetAndRemove
 * reads once and drops the entry.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Storage.Constant;
using Shared.Core.Log;

namespace Shared.Business.Storage
{
    public static class ParameterStore
    {
        private static readonly Dictionary<string, object> Map = new Dictionary<string, object>();

        public static Dictionary<string, object> GetDictStore()
        {
            return Map;
        }

        /// <summary>
        /// Null values and the None key are ignored, so setting null cannot clear an existing
        /// entry; Remove does that.
        /// </summary>
        public static void Set<T>(ParameterStoreKey key, T t)
        {
            if (t == null || key == ParameterStoreKey.None)
            {
                return;
            }

            var genKey = GenKey<T>(key);
            Logger.Debug("ParameterStore Set GenKey Key=>>>>", genKey);
            if (Map.ContainsKey(genKey))
            {
                Map[genKey] = t;
            }
            else
            {
                Map.Add(genKey, t);
            }
        }

        /// <summary>
        /// T plays no part in the key, so the same key stored as two different types shares one
        /// slot and the later value overwrites the earlier.
        /// </summary>
        private static string GenKey<T>(ParameterStoreKey key)
        {
            string genKey = $"{key}";
            return genKey;
        }

        /// <summary>
        /// A missing key, the None key, a stored value of another type or any exception all give
        /// default(T). On a type mismatch the entry stays, even with enableRemove.
        /// </summary>
        public static T Get<T>(ParameterStoreKey key, bool enableRemove = false)
        {
            if (key == ParameterStoreKey.None)
            {
                return default;
            }

            try
            {
                var genKey = GenKey<T>(key);
                bool isContainKey = Map.ContainsKey(genKey);
                if (!isContainKey)
                {
                    Logger.Debug($"ParameterStore Get không có dữ liệu key = {key}=>>>>");

                    return default;
                }

                var value = Map[genKey];
                if (!(value is T))
                {
                    Logger.Debug($"ParameterStore Get sai loại dữ liệu key = {key}=>>>>", value.GetType().Name);

                    return default;
                }

                if (enableRemove)
                {
                    Map.Remove(genKey);
                }

                Logger.Debug("ParameterStore Get GenKey Key=>>>>", genKey);

                return (T) value;
            }
            catch (Exception)
            {
                return default;
            }
        }

        public static T GetAndRemove<T>(ParameterStoreKey key)
        {
            return Get<T>(key, true);
        }

        /// <summary>
        /// T is ignored here too, so any type argument removes the entry for the key.
        /// </summary>
        public static void Remove<T>(ParameterStoreKey key)
        {
            try
            {
                var genKey = GenKey<T>(key);
                Logger.Debug("ParameterStore Remove GenKey Key=>>>>", genKey);
                Map.Remove(genKey);
            }
            catch (Exception)
            {
            }
        }
    }
}
