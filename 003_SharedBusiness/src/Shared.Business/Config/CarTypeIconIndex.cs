namespace Shared.Business.Config
{
    /// <summary>
    /// Marker icon of a car on the map, by the car type index the server sends
    /// </summary>
    public enum CarTypeIconIndex
    {
        IcCarTracking = 0,
        IcCarTracking1 = 1,
        IcContractCar2 = 2,
        IcContractCar3 = 3,
        IcBikeNear = 4,
        IcSmartCar = 5,
        IcVipCar = 6,
        IcCarSevenSeat = 7,
        IcTruckCar = 8,
        IcTramCar = 9
    }
}
