/*
 * Terms-and-policy URL from URL_CONFIG, which is null when the JSON omits it.
 */
using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    public class UrlConfig : IConstant
    {
        [JsonProperty("TermAndPolicyUrl")]
        public string TermAndPolicyUrl { get; set; } = null;
    }
}
