/*
 * Implements IAutoComplete against a configurable search service whose URL and API key are read
 * once per instance from ConfigParam.GetAutoSearchPnc. Suggestions POST the search text, distance,
 * size and a bias point through SearchController. Details POST the key through Add2GeoController.
 * Both replies pass through ConvertBaAddress, which takes coordinates from each model's first
 * coordinate pair, so suggestion rows already carry a position.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.Connect.BASearch;
using Shared.Core.Extender;
using Shared.Business.Config;
using Shared.Business.Models;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Search.ValneFenV2
{
    public class ValneFenV2AutoCompleteImpl : IAutoComplete
    {
        /// <summary>
        /// Read once in the constructor and reused for every request's Url and Keys.
        /// </summary>
        private readonly AutoSearchPnc _autoSearchPnc;

        public ValneFenV2AutoCompleteImpl()
        {
            _autoSearchPnc = ConfigParam.GetAutoSearchPnc();
        }

        public async Task<AutoCompleteCache> GetPlaceAutocomplete(string key, AutoSearchType type, SearchAddressPageParams param, long requestId = 0)
        {
            // Get LatLng
            Connect.Model.Address location = param.CurrentAddress;
            // The bias point prefers CurrentAddress and falls back to DefaultAddress when it is
            // null or origin. If DefaultAddress is null too, 0 is sent for both coordinates.
            if (location == null || location.IsOrigin())
            {
                location = param.DefaultAddress;
            }

            var latLng = new LatLng
            {
                Lat = location?.Lat ?? 0,
                Lng = location?.Lng ?? 0
            };

            var response = await new SearchController().SetUrl(_autoSearchPnc.Url)
                .Post(new HttpRequest<SearchViewRequest, HttpHeader>
                {
                    Headers = new HttpHeader()
                    {
                        ApiKey = _autoSearchPnc.Keys
                    },
                    Body = new SearchViewRequest()
                    {
                        Keys = key,
                        Distance = (param.Source == SourceSearch.From) ? type.Distance : type.ToDistance,
                        Size = type.Size,
                        Lat = latLng.Lat,
                        Lng = latLng.Lng
                    }
                });

            // A null reply, a false Status and empty Data all produce the same null.
            if (response == null || !response.Status || response.Data.Empty())
            {
                return null;
            }

            // No Take is applied here; Size is sent in the request body, so the service limits the
            // count.
            return new AutoCompleteCache
            {
                DataSet = (response.Data)
                    .Select(ConvertBaAddress).ToObservableCollection(),
                RequestId = requestId
            };
        }

        public async Task<BaAddress> GetPlaceDetail(string key, AutoSearchType type)
        {
            var response = await new Add2GeoController().SetUrl(_autoSearchPnc.Url)
                .Post(new HttpRequest<Add2GeoRequest, HttpHeader>
                {
                    Headers = new HttpHeader()
                    {
                        ApiKey = _autoSearchPnc.Keys
                    },
                    Body = new Add2GeoRequest
                    {
                        Keys = key
                    }
                });
            if (response == null || !response.Status || response.Data.Empty())
            {
                return null;
            }

            // Because GetRequestMinLength returns 0, every key passes this check and the first
            // match is converted.
            return key.Length >= GetRequestMinLength() 
                ? ConvertBaAddress(response.Data.FirstOrDefault()) : null;
        }

        public int GetRequestMinLength()
        {
            // A value of 0 sets no minimum length for search text with this provider.
            return 0;
        }

        /// <summary>
        /// Narrows the first coordinate pair from double to float, uses Address as
        /// FormattedAddress, and copies Searchstr into KindName.
        /// </summary>
        private BaAddress ConvertBaAddress(SearchAddressModel model)
        {
            var latLng = model.GetFirstCoords();
            return new BaAddress
            {
                Lat = (float) latLng.Lat,
                Lng = (float) latLng.Lng,
                Name = model.Name,
                FormattedAddress = model.Address,
                KindName = model.Searchstr
            };
        }
    }
}
