namespace Shared.Connect.Constant
{
    /// <summary>
    /// Trạng thái trả về khi đặt lịch
    /// </summary>
    public enum BookingScheduleStatus : byte
    {
        /// <summary>
        /// Lỗi
        /// </summary>
        None = 0,

        /// <summary>
        /// Thành công
        /// </summary>
        Success = 1,

        /// <summary>
        /// Đã tồn tại lịch
        /// </summary>
        IsBooking = 2,
    }
}
