namespace Shared.Connect.Controller
{
    /// <summary>
    /// Danh sách các hạng thành viên của AlteTra
    /// </summary>
    public enum MemberRankEnum
    {
        /// <summary>
        /// Hạng đồng
        /// </summary>
        Bronze = 1,

        /// <summary>
        /// Hạng bạc
        /// </summary>
        Silver = 2,

        /// <summary>
        /// Hạng vàng
        /// </summary>
        Gold = 3,

        // Other names the code uses: aliases of the values above, or new values
        None = 0,
    }
}
