/*
 * Request body for the add2geo route, holding a single keys string.
 */
using Newtonsoft.Json;

namespace Shared.Connect.BASearch
{
    public class Add2GeoRequest
    {

        [JsonProperty("keys")]
        public string Keys { get; set; }
    }
}
