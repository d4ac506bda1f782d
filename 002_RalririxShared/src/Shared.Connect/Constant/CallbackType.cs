namespace Shared.Connect.Constant
{
    public enum CallbackType
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        None,

        /// <summary>
        /// Gửi thành công
        /// </summary>
        SentSuccess,

        /// <summary>
        /// Gửi không thành công
        /// </summary>
        SentFail,

        /// <summary>
        /// Dữ liệu không hợp lệ
        /// </summary>
        SentInvalidData,

        // Other names the code uses: aliases of the values above, or new values
        Success = SentSuccess,
        /// <summary>
        /// Follows SentInvalidData (3). Success shares 1 with SentSuccess.
        /// </summary>
        Response = 4,
    }
}
