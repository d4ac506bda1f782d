using Newtonsoft.Json;

namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Options of a landmark, kept as JSON in LandmarkRealm.LandmarkJson
    /// </summary>
    public class LandmarkOption
    {
        [JsonProperty("GeoType")]
        public GeographicType GeoType { get; set; }
    }
}
