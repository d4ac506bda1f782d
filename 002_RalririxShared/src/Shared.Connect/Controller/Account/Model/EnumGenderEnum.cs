namespace Shared.Connect.Controller.Account.Model
{
    /// <summary>
    /// Danh sách loại giới tính
    /// </summary>
    public enum GenderEnum
    {
        /// <summary>
        /// Nam
        /// </summary>
        Male = 0,

        /// <summary>
        /// Nữ
        /// </summary>
        Female = 1,

        /// <summary>
        /// Khác
        /// </summary>
        Other = 2
    }
}
