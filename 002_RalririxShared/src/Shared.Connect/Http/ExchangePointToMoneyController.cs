using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Đổi điểm thưởng ra tiền trong ví
    /// </summary>
    public class ExchangePointToMoneyController : HttpAction<ExchangePointToMoneyRequest, ExchangePointToMoneyResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.ExchangePointToMoney;
        }
    }

    /// <summary>
    /// Số điểm cần đổi
    /// </summary>
    public class ExchangePointToMoneyRequest
    {
        [PropertyIndex(Index = 0)]
        public string Mobile { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public int Point { get; set; }
    }

    /// <summary>
    /// Kết quả: số tiền được cộng vào ví, điểm còn lại và số dư ví sau khi đổi
    /// </summary>
    public class ExchangePointToMoneyResponse
    {
        [PropertyIndex(Index = 0)]
        public bool Success { get; set; }

        [PropertyIndex(Index = 1)]
        public string Msg { get; set; }

        [PropertyIndex(Index = 2)]
        public int Money { get; set; }

        [PropertyIndex(Index = 3)]
        public int CurrentPoint { get; set; }

        [PropertyIndex(Index = 4)]
        public double CurrentMoney { get; set; }
    }
}
