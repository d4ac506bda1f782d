using System.ComponentModel;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Enum quản lý các loại giao dịch tài khoản tiền
    /// </summary>
    public enum TransactionType
    {
        /// <summary>
        /// Thanh toán
        /// </summary>
        [Description("Thanh toán")]
        Paid = 1,

        /// <summary>
        /// Nạp tiền
        /// </summary>
        [Description("Nạp tiền")]
        Topup = 2,

        /// <summary>
        /// Đổi điểm
        /// </summary>
        [Description("Đổi điểm")]
        Exchange = 3,

        /// <summary>
        /// Thêm tiền khuyến mại
        /// </summary>
        [Description("Thêm tiền khuyến mại")]
        UpdatePromoteMoney = 4,

        /// <summary>
        /// Hủy chốt công nợ
        /// </summary>
        [Description("Hủy chốt công nợ")]
        CancelDebt = 5,

        // Other names the code uses: aliases of the values above, or new values
        Payment = Paid,
        /// <summary>
        /// These aliases add no values: Paid 1, Topup 2 and Exchange 3 each gain two more names. No
        /// member is 0, so an unset TransactionType has no name.
        /// </summary>
        TRANSACTION_TYPE_PAY = Paid,
        Deposit = Topup,
        TRANSACTION_TYPE_RECHARGE = Topup,
        ExchangePoint = Exchange,
        TRANSACTION_TYPE_CHANGE_POINT = Exchange,
    }
}
