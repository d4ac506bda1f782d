/*
 * Declares the JSON contract for looking up price increases by booking: an empty HttpJsonAction
 * subclass binds a request holding only BookId to a response listing PriceIncreaseItem entries
 * plus an integer MovePrice.
 */
using System.Collections.Generic;
using Shared.Connect.Controller.Core;
using Newtonsoft.Json;

namespace Shared.Connect.Controller
{
    public class CarTypeIncreaseGetByBookController : HttpJsonAction<CarTypeIncreaseGetByBookRequest, CarTypeIncreaseGetByBookResponse>
    {
    }
    public class CarTypeIncreaseGetByBookRequest
    {
        [JsonProperty("BookId")]
        public string BookId { get; set; }
    }

    public class CarTypeIncreaseGetByBookResponse
    {
        [JsonProperty("PriceIncreaseItems")]
        public List<OrderTrip.PriceIncreaseItem> PriceIncreaseItems { get; set; }
        [JsonProperty("MovePrice")]
        public int MovePrice { get; set; }
    }
}
