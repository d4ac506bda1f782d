namespace Shared.Business.Storage.Constant
{
    /// <summary>
    /// Whether an OrderTrip belongs to a booking made now or to a scheduled one
    /// </summary>
    public enum OrderTypeByTrip
    {
        Now = 0,
        Schedule = 1
    }
}
