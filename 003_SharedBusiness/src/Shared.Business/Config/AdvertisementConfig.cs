/*
 * Maps two string settings from JSON; either one stays null when its key is missing.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class AdvertisementConfig : IConstant
    {
        [JsonProperty("appsFlyer")]
        public string AppsFlyer { get; set; }

        [JsonProperty("appsFlyerDebug")]
        public string AppsFlyerDebug { get; set; }
    }
}
