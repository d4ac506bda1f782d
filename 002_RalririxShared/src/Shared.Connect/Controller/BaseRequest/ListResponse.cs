/*
 * Wraps a list of models under the JSON key Models, implementing IListResponse<T>.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Shared.Connect.Controller.BaseRequest
{
    public class ListResponse<T> : IListResponse<T>
    {
        [JsonProperty("Models")]
        public List<T> Models { get; set; }
    }
}
