/*
 * Fetches Google Places autocomplete predictions and place details, and maps the details onto the
 * app's BaAddress model. The controller inherits its HTTP Get from HttpUrlAction, typed by the
 * empty request class and the prediction response declared below. URL building is delegated to
 * GoogleApis. A lookup by place id goes through a separate SearchByAddressController instance.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Config;
using Shared.Business.Models;
using Newtonsoft.Json;
using Shared.Business.Base;
using Shared.Connect.Controller.Core;
using Shared.Core.Extender;
using Shared.Core.Log;

namespace Shared.Business.Components.Search.Google
{
    public class GoogleAutoCompleteController : HttpUrlAction<GoogleSearchRequest, GoogleSearchResponse>
    {
        /// <summary>
        /// The AutoSearchType's Distance becomes the radius of the query.
        /// </summary>
        public string GetUrlAutoComplete(double lat, double lng, string googleKey, string searchText, AutoSearchType type)
        {
            return GoogleApis.GetUrlAutoComplete(lat, lng, googleKey, searchText, type.Distance);
        }

        /// <summary>
        /// Has three outcomes. A null response gives an empty BaAddress. A normal reply gives the
        /// name, address and coordinates. Any exception, such as a reply without result or
        /// geometry, is logged and gives null. Callers therefore see both an empty object and null.
        /// </summary>
        public async Task<BaAddress> GetLocationByPlaceId(string placeId, AutoSearchType type)
        {
            try
            {
                var results = new BaAddress();
                var controller = new SearchByAddressController();
                var url = controller.GetUrlSearchFromAddress(placeId, type.KeyGoogle);
                var response = await controller.Get(url);
                if (response == null)
                {
                    return results;
                }
                var res = response.Result;
                return new BaAddress
                {
                    Name = res.Name,
                    FormattedAddress = res.FormattedAddress,
                    Lat = res.Geometry.Location.Lat,
                    Lng = res.Geometry.Location.Lng
                };
            }
            catch (Exception e)
            {
                Logger.Debug("SELROVIK_SearchAddress_Error: ", e.Message);
            }

            return null;
        }
    }

    public class GoogleSearchRequest
    {
        public GoogleSearchRequest()
        {
        }
    }

    public class GoogleSearchResponse
    {
        /// <summary>
        /// Only the predictions array of the JSON body is mapped.
        /// </summary>
        [JsonProperty("predictions")] public System.Collections.Generic.List<Prediction> Predictions { get; set; }
    }

    public class Prediction
    {
        [JsonProperty("id")] public string Id { get; set; }
        /// <summary>
        /// The full prediction text is stored as FormattedAddress, while the short main_text in
        /// StructuredFormatting supplies Name.
        /// </summary>
        [JsonProperty("description")] public string FormattedAddress { get; set; }
        [JsonProperty("place_id")] public string PlaceId { get; set; }
        [JsonProperty("structured_formatting")] public StructuredFormatting StructuredFormatting { get; set; }
    }

    public class StructuredFormatting
    {
        [JsonProperty("main_text")] public string Name { get; set; }
    }
}
