/*
 * Maps a URL and a keys string from JSON; both stay null when their keys are absent.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class AutoSearchPnc : IConstant
    {
        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("keys")]
        public string Keys { get; set; }
    }
}
