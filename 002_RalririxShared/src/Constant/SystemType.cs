namespace Shared.Connect.Constant
{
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

        TaxiG7
    }
}
