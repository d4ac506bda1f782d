/*
 * Pairs an app version and a library version as integers, stored as one object by SharedCache
 * under fixed JSON names.
 */
using Newtonsoft.Json;
using Shared.Core.StoragePreference;
using Shared.Core.Utilities;

namespace Shared.Business.Storage.Preference
{
    public class PreferenceVersionApp
    {
        [JsonProperty("appVersion")] public int AppVersion { get; set; }
        [JsonProperty("libVersion")] public int LibVersion { get; set; }
    }
}
