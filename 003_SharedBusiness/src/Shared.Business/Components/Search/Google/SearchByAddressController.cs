/*
 * Declares the place details controller and its reply models. The controller builds a details URL
 * from a place id through GoogleApis and inherits Get from HttpUrlAction. The reply's result maps
 * the name, formatted address and geometry. GoogleAutoCompleteController.GetLocationByPlaceId uses
 * this controller to get coordinates for a chosen prediction.
 */
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;

namespace Shared.Business.Components.Search.Google
{
    public class SearchByAddressController : HttpUrlAction<SearchByAddressRequest, SearchByAddressResponse>
    {
        public string GetUrlSearchFromAddress(string placeId, string googleKey)
        {
            return GoogleApis.GetUrlSearchFromAddress(placeId, googleKey);
        }
    }

    public class SearchByAddressRequest
    {
        public SearchByAddressRequest()
        {
        }
    }

    public class SearchByAddressResponse
    {
        /// <summary>
        /// Result stays null when the reply has no result field, and GetLocationByPlaceId then
        /// fails inside its try block.
        /// </summary>
        [JsonProperty("result")]
        [Connect.SerializeByte.PropertyIndex(Index = 0)]
        public ResultModel Result { get; set; }
    }

    public class ResultModel
    {
        [JsonProperty("name")]
        [Connect.SerializeByte.PropertyIndex(Index = 1)]
        public string Name { get; set; }
        [JsonProperty("formatted_address")]
        [Connect.SerializeByte.PropertyIndex(Index = 2)]
        public string FormattedAddress { get; set; }
        [JsonProperty("geometry")]
        [Connect.SerializeByte.PropertyIndex(Index = 3)]
        public Geometry Geometry { get; set; }
    }
}
