/*
 * Binds the promotion-status request and response to api/CompanyPromotionStatus through the
 * default method name.
 */
using Shared.Connect.Controller.Core;

namespace Shared.Connect.Controller.ApiPromotion
{
    public class CompanyPromotionStatusController : HttpJsonAction<CompanyPromotionStatusRequest,
        CompanyPromotionStatusResponse>
    {
    }

}
