namespace Shared.Connect.Constant
{
    /// <summary>
    /// Starts at 1, so 0 has no name. TaxiG7 is 6, so QuavoRix = 7 and American = 8 continue the
    /// sequence.
    /// </summary>
    public enum SystemType
    {
        /// <summary>
        /// BA Taxi APP
        /// </summary>
        OneTaxi = 1,

        /// <summary>
        /// BA Getway
        /// </summary>
        BaGetWay,

        AlteTra,

        Solsaza,

        BelvoTro,

        TaxiG7,

        // Other names the code uses: aliases of the values above, or new values
        ByTaxi = OneTaxi,
        GSafe = Solsaza,
        ByBelvoTro = BelvoTro,
        TaxiBelvoTro = BelvoTro,
        GPlus = TaxiG7,
        QuavoRix = 7,
        American = 8,
    }
}
