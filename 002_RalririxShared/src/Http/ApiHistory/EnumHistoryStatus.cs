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
    }
}
