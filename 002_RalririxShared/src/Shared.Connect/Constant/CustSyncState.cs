namespace Shared.Connect.Constant
{
    /// <summary>
    /// Trạng thái đồng bộ của khách hàng
    /// </summary>
    public enum CustSyncState : byte
    {
        /// <summary>
        /// Chưa đồng bộ
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Đang cập nhật
        /// </summary>
        IsUpdate = 1,

        /// <summary>
        /// Cập nhật rồi
        /// </summary>
        Updating = 2,

        // Other names the code uses: aliases of the values above, or new values
        SyncUpdate = IsUpdate,
        /// <summary>
        /// Byte-backed, so values must stay within 0 to 255. SyncUpdate is 1 and SyncUpdatingNotify
        /// is 2.
        /// </summary>
        SyncUpdatingNotify = Updating,
    }
}
