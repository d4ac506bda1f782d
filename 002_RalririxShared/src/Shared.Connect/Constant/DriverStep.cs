namespace Shared.Connect.Constant
{
    /// <summary>
    /// Numbers are explicit and skip 6, so Doing is 7 and Payment 8; compare steps by name, never
    /// by declaration position.
    /// </summary>
    public enum DriverStep
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        None = 0,

        /// <summary>
        /// Bắt đầu offline
        /// </summary>
        Offline = 1,

        /// <summary>
        /// Đang chờ tìm khách
        /// </summary>
        Waiting = 2,

        /// <summary>
        /// Đợi tài xế xác nhận
        /// </summary>
        WaitDrvConfirm = 3,

        /// <summary>
        /// Đợi tổng đài xác nhận
        /// </summary>
        WaitOprConfirm = 4,

        /// <summary>
        /// Đã bắt được khách
        /// </summary>
        Going = 5,

        /// <summary>
        /// Đã chạy đúng đường chưa xuống xe
        /// </summary>
        Doing = 7,

        /// <summary>
        /// Đã thu tiền
        /// </summary>
        Payment = 8
    }
}
