namespace Shared.Connect.Constant
{
    /// <summary>
    /// Loại chuyến khi đặt lịch
    /// </summary>
    public enum TripType
    {
        Book1T
    }
}
