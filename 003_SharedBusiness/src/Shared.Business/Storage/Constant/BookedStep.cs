namespace Shared.Business.Storage.Constant
{
    /// <summary>
    /// Trạng thái của cuốc đặt (BookedHistory.State, kept as int in the realm)
    /// </summary>
    public enum BookedStep
    {
        Start = 0,
        Initial = Start,
        Initbook = 1,
        Invite = 2,
        CarsInfo = 3,
        CaughtCar = 4,
        Done = 5,
        ClientCancel = 6,
        ClientCancel1 = 7,
        OperatorCancel = 8,
        DriverMissed = 9
    }
}
