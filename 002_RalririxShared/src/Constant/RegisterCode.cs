namespace Shared.Connect.Constant
{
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
    }
}
