using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Thông tin đổi điểm thưởng ra tiền trong ví: số điểm hiện có, giá trị một điểm, số điểm tối thiểu
    /// </summary>
    public class ExchangeGetPointInfoController : HttpAction<ExchangeGetPointInfoRequest, ExchangeGetPointInfoResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.ExchangeGetPointInfo;
        }
    }

    /// <summary>
    /// Khách hàng cần lấy thông tin
    /// </summary>
    public class ExchangeGetPointInfoRequest
    {
        [PropertyIndex(Index = 0)]
        public string Mobile { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }
    }

    /// <summary>
    /// Điểm hiện có, số tiền (VND) của một điểm, số điểm tối thiểu mỗi lần đổi và nội dung giới thiệu (Html)
    /// </summary>
    public class ExchangeGetPointInfoResponse
    {
        [PropertyIndex(Index = 0)]
        public int CurrentPoint { get; set; }

        [PropertyIndex(Index = 1)]
        public int PointValue { get; set; }

        [PropertyIndex(Index = 2)]
        public int MinPoint { get; set; }

        [PropertyIndex(Index = 3)]
        public string Content { get; set; }
    }
}
