namespace Shared.Connect.Constant
{
    /// <summary>
    /// Disable is 0, so a default or missing value reads as Disable. Allowed equals Enable (2).
    /// </summary>
    public enum StateDiscount
    {
        /// <summary>
        /// Thẻ hết hạn sử dụng
        /// </summary>
        Disable = 0,

        /// <summary>
        /// Thẻ đã sử dụng
        /// </summary>
        Used,

        /// <summary>
        /// Hợp lệ
        /// </summary>
        Enable,

        // Other names the code uses: aliases of the values above, or new values
        Allowed = Enable,
    }
}
