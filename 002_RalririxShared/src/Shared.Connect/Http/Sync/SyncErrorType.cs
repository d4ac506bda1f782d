namespace Shared.Connect.Http.Sync
{
    /// <summary>
    /// Danh sách loại lỗi kể 8.2.2020
    /// </summary>
    public enum SyncErrorType
    {
        /// <summary>
        /// Lỗi gọi api
        /// </summary>
        CallApi = 0,

        /// <summary>
        /// Lỗi bắt thành công api trả về code != No error
        /// </summary>
        SyncData = 1,

        /// <summary>
        /// App bị thắt nút cổ chai
        /// </summary>
        Exception = 2,

        // Other names the code uses: aliases of the values above, or new values
        ServerError = CallApi,
        /// <summary>
        /// ServerError is CallApi (0) and ServerNull is SyncData (1). They add no new kinds.
        /// </summary>
        ServerNull = SyncData,
        /// <summary>
        /// DataError is Exception (2).
        /// </summary>
        DataError = Exception,
    }
}
