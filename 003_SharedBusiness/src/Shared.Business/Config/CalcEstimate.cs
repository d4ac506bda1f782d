/*
 * Maps an int kind, read from the type key, and an int percent.
 */
using Newtonsoft.Json;
using Shared.Core.Binary;

namespace Shared.Business.Config
{
    public class CalcEstimate : IConstant
    {
        [JsonProperty("type")]
        public int Kind { get; set; }

        [JsonProperty("percent")]
        public int Percent { get; set; }
    }
}
