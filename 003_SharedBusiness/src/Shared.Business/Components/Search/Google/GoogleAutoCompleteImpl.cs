/*
 * Implements IAutoComplete on Google Places. It picks a point to bias the search, queries
 * autocomplete, and turns the predictions into BaAddress rows inside an AutoCompleteCache tagged
 * with the caller's request id. Predictions carry no coordinates, so each row holds lat and lng 0
 * plus a PlaceId, which GoogleAutoCompleteController.GetLocationByPlaceId can resolve. Failures
 * and empty results both come back as null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Core.Log;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Search.Google
{
    public class GoogleAutoCompleteImpl : IAutoComplete
    {
        public async Task<AutoCompleteCache> GetPlaceAutocomplete(string searchText, AutoSearchType type, SearchAddressPageParams addressPageParams, long requestId = 0)
        {
            try
            {
                var controller = new GoogleAutoCompleteController();
                SearchAddressPageParams pageParams = addressPageParams;
                Connect.Model.Address location;
                // In current-location mode CurrentAddress is preferred and DefaultAddress is the
                // fallback when it is null or origin. Otherwise the preference is reversed. If the
                // chosen address is null, 0 is passed for both coordinates.
                if (type.IsCurrentLocation)
                {
                    location = pageParams.CurrentAddress;
                    if (location == null || location.IsOrigin())
                    {
                        location = pageParams.DefaultAddress;
                    }
                }
                else
                {
                    location = pageParams.DefaultAddress;
                    if (location == null || location.IsOrigin())
                    {
                        location = pageParams.CurrentAddress;
                    }
                }

                var url = controller.GetUrlAutoComplete(location?.Lat ?? 0, location?.Lng ?? 0, type.KeyGoogle, searchText, type);
                var response = await controller.Get(url);
                if (response?.Predictions == null || response.Predictions.Count == 0)
                {
                    return null;
                }

                // At most type.Size predictions are kept, e.g. 5 of 8 returned when Size is 5.
                // Take keeps all of them when fewer exist.
                return new AutoCompleteCache
                {
                    DataSet = (response.Predictions)
                        .Take(type.Size)
                        .Select(item => new BaAddress()
                        {
                            Name = item.StructuredFormatting.Name,
                            FormattedAddress = item.FormattedAddress,
                            Lat = 0,
                            Lng = 0,
                            PlaceId = item.PlaceId
                        }).ToObservableCollection(),
                    RequestId = requestId
                };
            }
            catch (Exception e)
            {
                // Exceptions, including a prediction with a null StructuredFormatting, are logged
                // and end in the same null as an empty result.
                Logger.Debug("SELROVIK_SearchAddress_Error: ", e.Message);
            }

            return null;
        }

        public async Task<BaAddress> GetPlaceDetail(string key, AutoSearchType type)
        {
            return null;
        }

        public int GetRequestMinLength()
        {
            return 3;
        }
    }
}
