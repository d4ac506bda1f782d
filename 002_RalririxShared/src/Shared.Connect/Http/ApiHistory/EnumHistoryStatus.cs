namespace Shared.Connect.Http.ApiHistory
{
    /// <summary>
    /// Danh sách loại trạng thái chuyến đi
    /// </summary>
    public enum HistoryStatus
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        Unknown,

        /// <summary>
        /// Hoàn thành
        /// </summary>
        Success,

        /// <summary>
        /// Đã xóa
        /// </summary>
        Fail,

        // Other names the code uses: aliases of the values above, or new values
        SUCCESS = Success,
        Cancel = Fail,
        /// <summary>
        /// PROCESSING adds value 3. Cancel is Fail (2) and SUCCESS is Success (1).
        /// </summary>
        PROCESSING = 3,
    }
}
