namespace Shared.Connect.Constant
{
    /// <summary>
    /// Thứ tự ưu tiên kiểm tra Timeout và Looper của giao dịch
    /// </summary>
    public enum PriorityType
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        None,

        /// <summary>
        /// Kết nối
        /// </summary>
        Connection,

        /// <summary>
        /// Duy trì kết nối (Giao dịch sẽ timeout lại sau khi nhận được message từ server)
        /// </summary>
        MaintainConnection,

        /// <summary>
        /// Ngắt kết nối (Giao dịch sẽ timeout và ngắt kết nối với server)
        /// </summary>
        InterruptConnection,

        /// <summary>
        /// Looper (Giao dịch timeout mãi mãi cho tới khi ngắt kết nối)
        /// </summary>
        Looper
    }
}
