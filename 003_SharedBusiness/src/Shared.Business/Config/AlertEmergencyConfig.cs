/*
 * Maps four JSON booleans to flags that default to false; the contact key fills IsContact, whose
 * name differs from the key.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class AlertEmergencyConfig : IConstant
    {
        [JsonProperty("emergency")]
        public bool Emergency { get; set; }

        [JsonProperty("warning")]
        public bool Warning { get; set; }

        [JsonProperty("share")]
        public bool Share { get; set; }

        [JsonProperty("contact")]
        public bool IsContact { get; set; }
    }
}
