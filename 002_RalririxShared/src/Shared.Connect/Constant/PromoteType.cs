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
        ByPercent,

        // Other names the code uses: aliases of the values above, or new values
        Money = ByMoney,
        Percent = ByPercent,
        /// <summary>
        /// New value after ByPercent, which is implicitly 1.
        /// </summary>
        Promotion = 2,
    }
}
