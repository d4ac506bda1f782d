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
        Unused
    }
}
