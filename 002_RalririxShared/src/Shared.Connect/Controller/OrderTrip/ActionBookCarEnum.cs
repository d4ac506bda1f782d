namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// Kết quả của thao tác đặt xe trước khi chờ xe
    /// </summary>
    public enum ActionBookCarEnum
    {
        None,
        Normal,
        NoPrice,
        Success
    }
}
