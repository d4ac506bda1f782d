namespace Shared.Connect.Constant
{
    public enum ValidateCode
    {
        /// <summary>
        /// Hệ thống có lỗi
        /// </summary>
        Error = 0,

        /// <summary>
        /// Nhập mã mới
        /// </summary>
        New,

        /// <summary>
        /// Đã tồn tại
        /// </summary>
        Exist,

        /// <summary>
        /// Hết thời gian
        /// </summary>
        CodeTimeout,

        // Other names the code uses: aliases of the values above, or new values
        Activated = Exist,
        /// <summary>
        /// CODE_SUCCESS equals Exist (2) and CODE_SUCCESS_TEMP equals New (1). They are not
        /// distinct states.
        /// </summary>
        CODE_SUCCESS = Exist,
        CODE_SUCCESS_TEMP = New,
    }
}
