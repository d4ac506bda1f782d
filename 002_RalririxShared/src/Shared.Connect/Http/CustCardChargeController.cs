using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Tạo hóa đơn nạp tiền vào thẻ (trả về ảnh QR để chuyển khoản)
    /// </summary>
    public class CustCardChargeController : HttpAction<CustCardChargeRequest, CustCardChargeResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.CustCardCharge;
        }
    }

    /// <summary>
    /// Số tiền cần nạp
    /// </summary>
    public class CustCardChargeRequest
    {
        [PropertyIndex(Index = 0)]
        public string Mobile { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 3)]
        public int Amount { get; set; }
    }

    /// <summary>
    /// Hóa đơn nạp tiền
    /// </summary>
    public class CustCardChargeResponse
    {
        [PropertyIndex(Index = 0)]
        public bool Success { get; set; }

        [PropertyIndex(Index = 1)]
        public string Msg { get; set; }

        [PropertyIndex(Index = 2)]
        public string BillNumber { get; set; }

        [PropertyIndex(Index = 3)]
        public string ImageLink { get; set; }
    }
}
