/*
 * Binds the route api/v1/internal/search to an action that sends SearchViewRequest and yields a
 * list of SearchAddressModel.
 */
using Shared.Connect.Common;

namespace Shared.Connect.BASearch
{
    [Route("api/v1/internal/search")]
    public class SearchController : AbstractSearchServiceAction<SearchViewRequest, System.Collections.Generic.List<SearchAddressModel>>
    {
        
    }
}
