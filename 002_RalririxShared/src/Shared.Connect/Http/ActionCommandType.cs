namespace Shared.Connect.Http
{
    /// <summary>
    /// Loại hành động yêu cầu ở server
    /// </summary>
    public enum ActionCommandType
    {
        /// <summary>
        /// HDD cần thêm mới thông tin server trả về
        /// </summary>
        Add,

        /// <summary>
        /// HDD cần chỉnh sửa thông tin server trả về
        /// </summary>
        Edit,

        /// <summary>
        /// HDD cần xóa thông tin đi
        /// </summary>
        Delete,

        /// <summary>
        /// Đích yêu cầu cho chỉ mục mặc định
        /// </summary>
        Index = 4,

        // Other names the code uses: aliases of the values above, or new values
        Update = Edit,
        /// <summary>
        /// Update and Bottom both equal Edit (1). Index is set to 4, which leaves 3 unnamed.
        /// </summary>
        Bottom = Edit,
        /// <summary>
        /// ResendSms is a new value, 5, the next one after Index.
        /// </summary>
        ResendSms = 5,
    }
}
