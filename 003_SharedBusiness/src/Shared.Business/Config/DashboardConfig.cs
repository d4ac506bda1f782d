using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    /// <summary>
    /// A key missing from the JSON keeps the initializer value; for example, SliderTime stays 5.
    /// </summary>
    public class DashboardConfig : IConstant
    {

        /**
         * So phut giua 2 lan quay o slider
         */
        [JsonProperty("sliderTime")] public int SliderTime { get; set; } = 5;

        /// <summary>
        /// Ngoài phạm vi
        /// </summary>
        [JsonProperty("isOutRegion")] public bool IsOutRegion { get; set; } = false;
    }
}
