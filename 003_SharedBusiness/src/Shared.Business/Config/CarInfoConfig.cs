/*
 * Maps car information flags from JSON, all false by default.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class CarInfoConfig : IConstant
    {
        [JsonProperty("isEstimateTime")]
        public bool IsEstimateTime { get; set; }

        [JsonProperty("isReasonCancel")]
        public bool IsReasonCancel { get; set; }

        [JsonProperty("isAgainOrder")]
        public bool IsAgainOrder { get; set; }

        /// <summary>
        /// The JSON key isCancel fills IsCancelWhenNoDriver, so serialized output uses isCancel
        /// rather than the property name.
        /// </summary>
        [JsonProperty("isCancel")]
        public bool IsCancelWhenNoDriver { get; set; }

        [JsonProperty("isVisibleDetail")]
        public bool IsVisibleDetail { get; set; }

        [JsonProperty("isLocationByDriver")]
        public bool IsLocationByDriver { get; set; }
    }
}
