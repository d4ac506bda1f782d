/*
 * Defines the third customer news endpoint's JSON contract. The request extends PagingRequest and
 * adds a phone number and a LastSyncTime, and the response reuses ArticleResV2 from the V2
 * contract under the same CustomerNews key.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Controller.Core;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class CustomerNewsV3Controller : HttpJsonAction<CustomerNewsV3Request, CustomerNewsV3Response>
    {
    }

    #region ArticleRequest

    public class CustomerNewsV3Request : PagingRequest
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }
        [JsonProperty("LastSyncTime")]
        public long LastSyncTime { get; set; }
    }


    public class CustomerNewsV3Response
    {
        [JsonProperty("LastSyncTime")]
        public long LastSyncTime { get; set; }

        [JsonProperty("CustomerNews")]
        public List<ArticleResV2> Articles { get; set; }
    }
    #endregion
}
