/*
 * Pairs a phone-number request with a two-flag response about booking for another person, joined
 * as the type arguments of Core.HttpJsonAction.
 */
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.Controller
{
    public class GetUserBookForOtherConfigController : Core.HttpJsonAction<GetUserBookForOtherRequest,
        GetUserBookForOtherResponse>
    {
    }

    public class GetUserBookForOtherRequest
    {
        [JsonProperty("Phonenumber")]
        public string Phonenumber { get; set; }
    }

    public class GetUserBookForOtherResponse
    {
        [JsonProperty("IsBookForOtherEnable")]
        public bool IsBookForOtherEnable { get; set; }
        /// <summary>
        /// Defaults to true, so a reply that omits this key still reads as editable, while
        /// IsBookForOtherEnable falls back to false.
        /// </summary>
        [JsonProperty("IsBookForOtherEditable")]
        public bool IsBookForOtherEditable { get; set; } = true;
    }
}
