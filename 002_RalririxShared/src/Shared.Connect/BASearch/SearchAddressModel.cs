/*
 * JSON models for one address search hit and its list of lat/lng points, returned as Data by the
 * search and add2geo routes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Shared.Connect.BASearch
{
    public class SearchAddressModel
    {
        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("coords")]
        public List<LatLng> Coords { get; set; }

        [JsonProperty("kindname")]
        public string Kindname { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("searchstr")]
        public string Searchstr { get; set; }

        [JsonProperty("shapeid")]
        public int ShapeId { get; set; }

        /// <summary>
        /// Returns the first point, or null when Coords is missing or empty, so callers need no
        /// count check.
        /// </summary>
        public LatLng GetFirstCoords()
        {
            if (Coords == null)
            {
                return null;
            }

            if (Coords.Count <= 0)
            {
                return null;
            }

            return Coords[0];
        }
    }

    public class LatLng
    {
        [JsonProperty("lat")]
        public double Lat { get; set; }

        [JsonProperty("lng")]
        public double Lng { get; set; }
    }
}
