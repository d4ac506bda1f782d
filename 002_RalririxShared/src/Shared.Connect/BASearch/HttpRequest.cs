/*
 * Pairs a request body with a header object; RequestSharpByJson sends the body and turns each
 * header property into an HTTP header.
 */
using Newtonsoft.Json;

namespace Shared.Connect.BASearch
{
    public class HttpRequest<TBody, THeader> where TBody : class, new()
        where THeader : HttpHeader
    {
        [JsonProperty("Headers")]
        public THeader Headers { get; set; }

        [JsonProperty("Body")]
        public TBody Body { get; set; }
    }

    public class HttpHeader
    {
        [JsonProperty("ApiKey")]
        public string ApiKey { get; set; }
    }
}
