namespace Shared.Connect.Constant
{
    /// <summary>
    /// Nguồn tra cứu địa chỉ
    /// </summary>
    public enum AddressRequestType
    {
        Google = 1,

        /// <summary>
        /// ByLocation is 0, the default of an unset field.
        /// </summary>
        ValneFen = 2,

        // Other names the code uses: aliases of the values above, or new values
        ByLocation = 0,
    }
}
