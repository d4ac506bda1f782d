namespace Shared.Connect.Constant
{
    /// <summary>
    /// Values are explicit; a new kind should take an unused number above 3.
    /// </summary>
    public enum BookTripType
    {
        /// <summary>
        /// đặt chuyến bình thường
        /// </summary>
        Normal = 0,

        /// <summary>
        /// đặt chuyến có tính quay đầu (ko chờ 2 phút)
        /// </summary>
        Return = 1,

        /// <summary>
        /// đặt chuyến đi tỉnh
        /// </summary>
        Long = 2,

        /// <summary>
        /// đặt theo hợp đồng
        /// </summary>
        Contact = 3,
    }
}
