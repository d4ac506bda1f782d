/*
 * Maps booking page display settings from JSON. The map movement, home route and my-location flags
 * default to true, and the estimate, plate and icon-stream flags default to false.
 */
using Shared.Business.Resources;
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class BookingPageConfig : IConstant
    {
        [JsonProperty("isMoveMap")]
        public bool IsMoveMap { get; set; } = true;

        [JsonProperty("isBookHomeRoute")]
        public bool IsBookHomeRoute { get; set; } = true;

        /// <summary>
        /// Takes its default from Constants.IsVehicleTintColor each time an instance is built, and
        /// the JSON value replaces it when the key is present.
        /// </summary>
        [JsonProperty("isVehicleTintColor")]
        public bool IsVehicleTintColor { get; set; } = Constants.IsVehicleTintColor;

        [JsonProperty("isMyLocationEnabled")]
        public bool IsMyLocationEnabled { get; set; } = true;

        [JsonProperty("isEstimateTime")]
        public bool IsEstimateTime { get; set; }

        [JsonProperty("isInfoWindowPlate")]
        public bool IsInfoWindowPlate { get; set; }

        [JsonProperty("isIconStream")]
        public bool IsIconStream { get; set; }

        [JsonProperty("iconLink")]
        public string IconLink { get; set; }
    }
}
