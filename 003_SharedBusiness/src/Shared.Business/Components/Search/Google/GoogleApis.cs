/*
 * Builds request URLs for three Google Places web service endpoints: autocomplete, nearby search
 * and place details. Each method appends query parameters to a fixed base endpoint with a
 * StringBuilder and returns the string. No request is sent here; the controllers in this namespace
 * pass the result to their inherited Get. Autocomplete and details ask for Vietnamese-language
 * results, and autocomplete is restricted to Vietnam.
 */
using System.Globalization;
using System.Text;
using Newtonsoft.Json;
using Shared.Connect.Controller.Core;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Search.Google
{
    public static class GoogleApis
    {
        private const string NearSearch = "https://maps.googleapis.com/maps/api/place/nearbysearch/json";
        private const string AutoComplete = "https://maps.googleapis.com/maps/api/place/autocomplete/json";
        private const string AddressSearch = "https://maps.googleapis.com/maps/api/place/details/json";

        /// <summary>
        /// radiusSearch is written exactly as given. The location parameter is appended only when
        /// Utils.IsOrigin is false for the point; otherwise Google receives no location bias at
        /// all.
        /// </summary>
        public static string GetUrlAutoComplete(double lat, double lng, string googleKey, string searchText, int radiusSearch)
        {
            var latString = lat.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
            var lngString = lng.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
            var url = new StringBuilder();
            url.Append(AutoComplete);
            url.Append("?key=" + googleKey);
            // Search text is percent-escaped so spaces and Vietnamese characters survive in the
            // query string, and a null input becomes an empty input.
            url.Append("&input=" + System.Uri.EscapeDataString(searchText ?? string.Empty));
            url.Append("&language=vi");
            url.Append("&components=country:vn");
            url.Append($"&radius={radiusSearch}");

            if (!Utils.IsOrigin(lat, lng))
            {
                url.Append("&location=" + latString + "," + lngString);
            }
            return url.ToString();
        }

        public static string GetUrlNearBySearch(double lat, double lng, string googleKey)
        {
            // Here the number is formatted in the current culture, so the Replace turns a comma
            // decimal separator into the dot the API expects, e.g. "10,77" becomes "10.77".
            var latString = lat.ToString().Replace(',', '.');
            var lngString = lng.ToString().Replace(',', '.');
            var url = new StringBuilder();
            url.Append(NearSearch);
            url.Append("?location=" + latString + "," + lngString);
            url.Append("&key=" + googleKey);
            // Results are ordered by proximity to the location, and no radius is appended
            // alongside this ranking.
            url.Append("&rankby=distance");
            url.Append("&types=address");
            return url.ToString();
        }

        public static string GetUrlSearchFromAddress(string placeId, string googleKey)
        {
            var url = new StringBuilder();
            url.Append(AddressSearch);
            url.Append("?key=" + googleKey);
            url.Append("&placeid=" + placeId);
            url.Append("&language=vi");
            return url.ToString();
        }
    }
}
