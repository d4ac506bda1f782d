/*
 * Binds the route api/v1/internal/add2geo to an action that sends Add2GeoRequest and yields a list
 * of SearchAddressModel.
 */
using Shared.Connect.Common;

namespace Shared.Connect.BASearch
{
    [Route("api/v1/internal/add2geo")]
    public class Add2GeoController : AbstractSearchServiceAction<Add2GeoRequest, System.Collections.Generic.List<SearchAddressModel>>
    {
        
    }
}
