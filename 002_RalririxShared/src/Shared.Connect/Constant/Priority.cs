namespace Shared.Connect.Constant
{
    public enum Priority
    {
        /// <summary>
        /// Buffer AckInitBook thông thường
        /// </summary>
        Normal,

        /// <summary>
        /// Buffer AckInitBook cao cấp (User đang bị catch)
        /// </summary>
        Immediate,

        /// <summary>
        /// Buffer AckInitBook tương lai
        /// </summary>
        Future,

        // Other names the code uses: aliases of the values above, or new values
        Urgent = Immediate,
        /// <summary>
        /// Normal, Immediate and Future are implicitly 0, 1 and 2. Urgent equals Immediate, and Max
        /// is 3.
        /// </summary>
        Max = 3,
    }
}
