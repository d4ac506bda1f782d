namespace Shared.Connect.Constant
{
    /// <summary>
    /// Normal is 0, the default. OperatorDispatching is 7, so SendToSubCta = 8 extends the
    /// sequence. The fixed 9 to 11 must stay unique if members are inserted above.
    /// </summary>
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

        // Other names the code uses: aliases of the values above, or new values
        SendToSubCta = 8,
        SendToSub = 9,
        DriverConfirmMeet = 10,
        WaitCarCca = 11,
    }
}
