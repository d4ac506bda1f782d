/*
 * Two language flags read from the JSON keys isZh and isEn; when a key is absent, IsEn starts true
 * and IsZh false.
 */
using Newtonsoft.Json;
using Shared.Business.Config;

namespace Shared.Business.Languages
{
    public class LanguageConfig : IConstant
    {
        [JsonProperty("isZh")]
        public bool IsZh { get; set; }
        [JsonProperty("isEn")]
        public bool IsEn { get; set; } = true;
    }
}
