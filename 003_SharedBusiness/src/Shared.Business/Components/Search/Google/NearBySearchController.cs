/*
 * Declares the nearby-search controller and the JSON models its reply maps onto. The controller
 * builds a Google Places nearby search URL through GoogleApis and inherits Get from HttpUrlAction.
 * Each result carries a name, vicinity, place id and geometry location. Every property also
 * carries a Connect.SerializeByte PropertyIndex next to its JSON name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;


namespace Shared.Business.Components.Search.Google
{
    public class NearBySearchController : HttpUrlAction<NearBySearchRequest, NearBySearchResponse>
    {
        public string GetUrlNearBySearch(double lat, double lng, string googleKey)
        {
            return GoogleApis.GetUrlNearBySearch(lat, lng, googleKey);
        }
    }

    public class NearBySearchRequest
    {
        public NearBySearchRequest()
        {
        }
    }

    public class NearBySearchResponse
    {
        /// <summary>
        /// Each class numbers its own properties: AddressJson begins at 1, while this class,
        /// Geometry and LocationModel begin at 0.
        /// </summary>
        [JsonProperty("results")]
        [Connect.SerializeByte.PropertyIndex(Index = 0)]
        public List<AddressJson> Results { get; set; }
    }

    public class AddressJson
    {
        [JsonProperty("name")]
        [Connect.SerializeByte.PropertyIndex(Index = 1)]
        public string Name { get; set; }
        [JsonProperty("vicinity")]
        [Connect.SerializeByte.PropertyIndex(Index = 2)]
        public string Vicinity { get; set; }
        [JsonProperty("place_id")]
        [Connect.SerializeByte.PropertyIndex(Index = 3)]
        public string PlaceId { get; set; }
        [JsonProperty("geometry")]
        [Connect.SerializeByte.PropertyIndex(Index = 4)]
        public Geometry Geometry { get; set; }
    }

    /// <summary>
    /// Geometry is also used by ResultModel in the place details reply, so a change here affects
    /// both responses.
    /// </summary>
    public class Geometry
    {
        [JsonProperty("location")]
        [Connect.SerializeByte.PropertyIndex(Index = 0)]
        public LocationModel Location { get; set; }
    }

    public class LocationModel
    {
        /// <summary>
        /// Coordinates are held as float, which keeps about seven significant digits. A longitude
        /// such as 106.7009815 is therefore stored to only about five decimals.
        /// </summary>
        [JsonProperty("lat")]
        [Connect.SerializeByte.PropertyIndex(Index = 0)]
        public float Lat { get; set; }
        [JsonProperty("lng")]
        [Connect.SerializeByte.PropertyIndex(Index = 1)]
        public float Lng { get; set; }
    }
}
