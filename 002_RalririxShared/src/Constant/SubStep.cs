namespace Shared.Connect.Constant
{
    public enum SubStep
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Huỷ
        /// </summary>
        OperatorCancel,

        /// <summary>
        /// Xe bỏ
        /// </summary>
        DriverMiss,

        /// <summary>
        /// Khách bỏ
        /// </summary>
        CustomerMiss,

        /// <summary>
        /// Xe huỷ
        /// </summary>
        DriverCancel,

        /// <summary>
        /// Chuẩn bị/Đã chuyển tiếp
        /// </summary>
        HaveInvite,

        /// <summary>
        /// Xe đã đón được khách
        /// </summary>
        CatchedUser,

        /// <summary>
        /// Xe được điều thủ công
        /// </summary>
        OperatorDispatching,
    }
}
