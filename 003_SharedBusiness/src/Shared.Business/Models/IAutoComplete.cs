using System.Threading.Tasks;
using Shared.Business.Components.Search;
using Shared.Business.Config;

namespace Shared.Business.Models
{
    /// <summary>
    /// An address search service: suggestions for a typed text and the detail of a chosen one.
    /// </summary>
    public interface IAutoComplete
    {
        Task<AutoCompleteCache> GetPlaceAutocomplete(string searchText, AutoSearchType type, SearchAddressPageParams addressPageParams, long requestId = 0);

        Task<BaAddress> GetPlaceDetail(string key, AutoSearchType type);

        int GetRequestMinLength();
    }
}
