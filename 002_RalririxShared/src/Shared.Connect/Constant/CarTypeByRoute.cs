namespace Shared.Connect.Constant
{
    public enum CarTypeByRoute
    {
        /// <summary>
        /// Chưa khởi tạo
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Sân bay
        /// </summary>
        AirPort = 1,

        /// <summary>
        /// Hợp đồng
        /// </summary>
        CarContract = 2,

        /// <summary>
        /// Taxi quay đầu
        /// </summary>
        ReturnTaxi = 3,

        /// <summary>
        /// Xe máy
        /// </summary>
        Bike = 4,

        // Other names the code uses: aliases of the values above, or new values
        XeHop = CarContract,
        /// <summary>
        /// XeHop shares 2 with CarContract, so ToString on 2 may give either name.
        /// </summary>
        XeHopKong = 5,
    }
}
