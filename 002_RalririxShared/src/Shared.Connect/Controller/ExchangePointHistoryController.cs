/*
 * Defines the JSON contract for a paged point exchange history. The request extends PagingRequest
 * with a mobile number. The response pairs the current point balance with a list of history
 * entries, each holding an id, a point amount, a long timestamp and a note.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Controller.Core;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class ExchangePointHistoryController : HttpJsonAction<ExchangePointHistoryRequest, ExchangePointHistoryResponse>
    {
    }

    public class ExchangePointHistoryRequest : PagingRequest
    {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
    }

    public class ExchangePointHistoryResponse
    {
        [JsonProperty("PointExchangeHistories")]
        public List<PointExchangeHistory> PointExchangeHistories { get; set; }

        [JsonProperty("CurrentPoint")]
        public int CurrentPoint { get; set; }
    }

    public class PointExchangeHistory
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Point is a signed int, so an entry can carry a negative amount.
        /// </summary>
        [JsonProperty("Point")]
        public int Point { get; set; }

        [JsonProperty("DateTime")]
        public long DateTime { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }
    }
}
