namespace Shared.Connect.Constant
{
    /// <summary>
    /// Trạng thái trả về khi hủy đặt lịch
    /// </summary>
    public enum BookingScheduleCancelStatus : byte
    {
        /// <summary>
        /// Lỗi
        /// </summary>
        None = 0,

        /// <summary>
        /// Thành công
        /// </summary>
        Success = 1,
    }
}
