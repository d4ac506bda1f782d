using Shared.Connect.Constant;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Kiểm tra mã khuyến mại chọn ở trang chủ
    /// </summary>
    public class CheckPromotionDashboardController : HttpAction<PromotionDashboardRequest, PromotionDashboardResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.CheckSaleCodeInDashboard;
        }
    }

    /// <summary>
    /// Mã khuyến mại, công ty và điểm đón
    /// </summary>
    public class PromotionDashboardRequest
    {
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 1)]
        public string SaleCode { get; set; }

        [PropertyIndex(Index = 2)]
        public string UserName { get; set; }

        [PropertyIndex(Index = 3)]
        public string Password { get; set; }

        [PropertyIndex(Index = 4)]
        public float FromCoordinateLat { get; set; }

        [PropertyIndex(Index = 5)]
        public float FromCoordinateLng { get; set; }
    }

    /// <summary>
    /// Kết quả kiểm tra mã khuyến mại
    /// </summary>
    public class PromotionDashboardResponse
    {
        [PropertyIndex(Index = 0)]
        public PromotionStatus Status { get; set; }

        [PropertyIndex(Index = 1)]
        public string Message { get; set; }
    }
}
