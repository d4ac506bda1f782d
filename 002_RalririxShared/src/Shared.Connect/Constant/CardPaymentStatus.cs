namespace Shared.Connect.Constant
{
    /// <summary>
    /// Trạng thái thanh toán bằng thẻ
    /// </summary>
    public enum CardPaymentStatus
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        None = 0,

        /// <summary>
        /// Sử dụng được
        /// </summary>
        Enable = 1,

        /// <summary>
        /// Thẻ không tôn tại
        /// </summary>
        NotExits = 2,

        /// <summary>
        /// Thẻ đang bị khóa
        /// </summary>
        Locked = 3,

        /// <summary>
        /// Thẻ không đủ điều kiện về số dư
        /// </summary>
        MinMoney = 4,

        /// <summary>
        /// Thẻ không đủ điều kiện về đối tượng sử dụng
        /// </summary>
        UserInValid = 5,

        /// <summary>
        /// Thẻ không đủ điều kiện về phương tiện sử dụng
        /// </summary>
        CarInvalid = 6,

        /// <summary>
        /// Thẻ không đủ điều kiện về thời gian sử dụng
        /// </summary>
        TimeNotValid = 7,

        /// <summary>
        /// Thẻ không đủ điều kiện về khu vực liên kết
        /// </summary>
        NotAssociateApp = 8,

        // Other names the code uses: aliases of the values above, or new values
        Active = Enable,
        /// <summary>
        /// The aliases share values with the names above; ToString on 8 may return NotAssociateApp,
        /// NotAssociateWithApp or CARD_NOT_ASSOCIATE.
        /// </summary>
        NOT_EXIST = NotExits,
        CARD_LOCK = Locked,
        CardNotInWhiteList = UserInValid,
        CARD_INVALID = CarInvalid,
        OUT_OF_DATE = TimeNotValid,
        NotAssociateWithApp = NotAssociateApp,
        CARD_NOT_ASSOCIATE = NotAssociateApp,
        /// <summary>
        /// New value, one past NotAssociateApp (8).
        /// </summary>
        RegistrationSubscription = 9,
    }
}
