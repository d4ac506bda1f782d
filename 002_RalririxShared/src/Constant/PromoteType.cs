namespace Shared.Connect.Constant
{
    public enum PromoteType
    {
        /// <summary>
        /// Loại giảm giá theo tiền
        /// </summary>
        ByMoney = 0,

        /// <summary>
        /// Loại giảm giá theo phần trăm giá cước
        /// </summary>
        ByPercent
    }
}
