namespace Shared.Connect.Constant
{
    /// <summary>
    /// Message có sử dụng mã hóa hay không
    /// </summary>
    public enum CipherType
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        None,

        /// <summary>
        /// Message không sử dụng mã hóa sessionKey (Private key của từng Account)
        /// </summary>
        NotSessionKey,

        /// <summary>
        /// Message sử dụng sessionKey
        /// </summary>
        SessionKey,
    }
}
