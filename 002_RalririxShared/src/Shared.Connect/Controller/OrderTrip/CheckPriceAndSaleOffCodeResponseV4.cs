/*
 * Holds two empty declarations: a V4 price-check response bound to VehicleWithPriceV2, and a V5
 * action that pairs the V5 request type with the V5 response type.
 */
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Core;
using VehicleWithPrice = Shared.Connect.Model.VehicleWithPrice;

namespace Shared.Connect.Controller.OrderTrip
{
    public class CheckPriceAndSaleOffCodeResponseV4 : CheckPriceAndSaleOffCodeResponse<Shared.Connect.Model.VehicleWithPriceV2>
    {
    }

    public class CheckPriceAndSaleOffCodeV5Controller : HttpJsonAction<CheckPriceAndSaleOffCodeRequestV5, CheckPriceAndSaleOffCodeResponseV5>
    {
    }
}
