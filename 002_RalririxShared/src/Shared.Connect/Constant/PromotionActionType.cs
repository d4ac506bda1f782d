namespace Shared.Connect.Constant
{
    public enum PromotionActionType
    {
        /// <summary>
        /// đã sử dụng mã giảm giá
        /// </summary>
        Used = 0,

        /// <summary>
        /// chưa  sử dụng mã giảm giá
        /// </summary>
        Unused,

        // Other names the code uses: aliases of the values above, or new values
        None = 2,
        /// <summary>
        /// Used and Unused are 0 and 1. The added names run from 2 to 12 without gaps.
        /// </summary>
        Default = 3,
        CallFromApp = 4,
        Auto = 5,
        Input = 6,
        Confirm = 7,
        Cancel = 8,
        Booking = 9,
        BookTrip = 10,
        ChangeAddress = 11,
        Normal = 12,
    }
}
