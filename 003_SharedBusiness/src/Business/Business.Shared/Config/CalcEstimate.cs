using Newtonsoft.Json;
using Shared.Core.Extensions;
using Shared.Core.Binary;
using Shared.Business.Params;
using Shared.Business.Customer;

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
