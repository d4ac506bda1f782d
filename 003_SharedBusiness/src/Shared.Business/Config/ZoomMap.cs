/*
 * Per-platform map zoom levels from ZOOM_MAP. The built-in default sets both to 14.
 */
using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    public class ZoomMap : IConstant
    {
        [JsonProperty("android")] public double Android { get; set; }
        [JsonProperty("iOS")] public double iOS { get; set; }
    }
}
