/*
 * Method names for API calls, read from the HTTP_METHOD JSON. Fields absent from it keep these
 * defaults, null for Register and CustLogin.
 */
using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    public class HttpMethodConfig:IConstant
    {
        [JsonProperty("Register")] public string Register { get; set; } = null;
        [JsonProperty("CustLogin")] public string CustLogin { get; set; } = null;
        [JsonProperty("OnlineHistory")] public string OnlineHistory { get; set; } = "OnlineHistoryV3";
    }
}
