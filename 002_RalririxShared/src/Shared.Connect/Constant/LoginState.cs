namespace Shared.Connect.Constant
{
    public enum LoginState
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        None = 0,

        /// <summary>
        /// Sai tên đăng nhập hoặc mật khẩu
        /// </summary>
        WrongUser = 1,

        /// <summary>
        /// Tài khoản bị thu hồi mã
        /// </summary>
        Lock = 2,

        // Other names the code uses: aliases of the values above, or new values
        Interage = None,
        /// <summary>
        /// Interage shares 0 with None, the default. WrongPass equals WrongUser.
        /// </summary>
        WrongPass = WrongUser,
        FunctionLock = Lock,
    }
}
