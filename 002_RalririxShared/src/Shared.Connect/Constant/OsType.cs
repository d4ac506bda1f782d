namespace Shared.Connect.Constant
{
    /// <summary>
    /// Starts at 1, so default(OsType) 0 has no name. Android is 2.
    /// </summary>
    public enum OsType
    {
        /// <summary>
        /// Hệ điều hành "Khách" sử dụng
        /// </summary>
        Ios = 1,

        /// <summary>
        /// Hệ điều hành "Khách" sử dụng
        /// </summary>
        Android,

        // Other names the code uses: aliases of the values above, or new values
        IOS = Ios,
    }
}
