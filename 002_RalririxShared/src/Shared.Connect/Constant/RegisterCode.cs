namespace Shared.Connect.Constant
{
    /// <summary>
    /// Values start at 1, so an unset field (0) matches no member. The names after
    /// AccountAlreadyHaveRefId are aliases that share those numbers, so a switch cannot list two
    /// names of one value, and ToString may return either name.
    /// </summary>
    public enum RegisterCode
    {
        /// <summary>
        /// Bình thường
        /// </summary>
        Normal = 1,

        /// <summary>
        /// Gửi lại mã kích hoạt thành công
        /// </summary>
        JustSend,

        /// <summary>
        /// Bị khóa tạm 3 giờ
        /// </summary>
        TemporaryLock,

        /// <summary>
        /// Bị khóa <strong>LÂU DÀI</strong>
        /// </summary>
        PermanentLock,

        /// <summary>
        /// Sai thông tin đăng ký
        /// </summary>
        WrongInfo,

        /// <summary>
        /// Nhập sai mã kích hoạt quá 1 2 lần
        /// </summary>
        NumberTooManyAttempt,

        /// <summary>
        /// Cùng phone vừa đăng ký xong 1 2 lần
        /// </summary>
        PhoneTooManyAttempt,

        /// <summary>
        /// Bất thường
        /// </summary>
        AbNormal,

        /// <summary>
        /// Vi phạm qui định của hệ thống
        /// </summary>
        RuleViolence,

        /// <summary>
        /// Mã giới thiệu không hợp lệ
        /// </summary>
        InvalidReference,

        /// <summary>
        /// Không tồn tại số điện thoại trong hệ thống
        /// </summary>
        NotExistPhone,

        /// <summary>
        /// SĐT này đã gửi mã giới thiệu trước đó
        /// </summary>
        AccountAlreadyHaveRefId,

        // Other names the code uses: aliases of the values above, or new values
        First = Normal,
        SendSms = Normal,
        Register = Normal,
        SuccessfulRegister = Normal,
        Success = JustSend,
        IsSendingSms = JustSend,
        RegisterV2 = JustSend,
        Locked = TemporaryLock,
        AccountNeedLock = PermanentLock,
        VerifyFail = WrongInfo,
        RegisterFail = NumberTooManyAttempt,
        NotActive = PhoneTooManyAttempt,
        AddressInValid = AbNormal,
        UserLocked = RuleViolence,
        ReferFail = InvalidReference,
        NotExist = NotExistPhone,
        PhoneSignupIsNotFound = NotExistPhone,
        AccountExist = AccountAlreadyHaveRefId,
        SuccessfulRegisterRefer = AccountAlreadyHaveRefId,
        /// <summary>
        /// The explicit 13 to 15 follow AccountAlreadyHaveRefId, which is 12. A member added above
        /// it would shift it to 13 and collide.
        /// </summary>
        RegisterDevice = 13,
        SendSmsDifference = 14,
        UserDeactiveFail = 15,
    }
}
