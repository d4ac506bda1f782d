namespace Shared.Connect.Http
{
    /// <summary>
    /// Bonus is an alias of BonusPoint (0), which is also the default of an unset field.
    /// </summary>
    public enum RewardType
    {
        /// <summary>
        /// Tặng điểm thưởng
        /// </summary>
        BonusPoint = 0,

        /// <summary>
        /// Quy đổi điểm thành tiền trong app
        /// </summary>
        ExchangePointToMoney = 1,

        // Other names the code uses: aliases of the values above, or new values
        Bonus = BonusPoint,
    }
}
