/*
 * Implements IAutoComplete on the app's own search controllers. Suggestions come from
 * SearchAddressController.Get(type) and are converted with ToBaAddress. Details come from
 * SearchAddressController.GetBySearchStr(type) and are converted with ToBaAddressBySearchStr. A
 * reply counts only when State is true and Data is non-empty; otherwise null is returned.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Shared.Connect.Model;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Search.ValneFen
{
    public class ValneFenAutoCompleteImpl : IAutoComplete
    {
        public async Task<AutoCompleteCache> GetPlaceAutocomplete(string searchText, AutoSearchType type, SearchAddressPageParams addressPageParams, long requestId = 0)
        {
            // This call has no try block, unlike GetPlaceDetail, so exceptions from the search
            // reach the caller.
            var response = await SearchAddressController.Get(type).GetSearchAddress(searchText, addressPageParams, type, requestId);
            if (response != null && response.State && response.Data != null && response.Data.Count > 0)
            {
                return new AutoCompleteCache()
                {
                    DataSet = response.Data.Select(item => item.ToBaAddress()).ToObservableCollection(),
                    RequestId = requestId
                };
            }

            return null;
        }

        public async Task<BaAddress> GetPlaceDetail(string key, AutoSearchType type)
        {
            try
            {
                var response = await SearchAddressController.GetBySearchStr(type).GetAddressBySearchStr(key);
                if (response != null && response.State && response.Data != null && response.Data.Count > 0)
                {
                    // Only the first match is used, and it is converted together with the original
                    // key.
                    return response.Data[0].ToBaAddressBySearchStr(key);
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and end in the same null as an empty reply.
                Logger.Debug("SELROVIK_SearchAddress_Error: ", e);
            }

            return null;
        }

        public int GetRequestMinLength()
        {
            return 3;
        }
    }
}
