namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Bước của cuốc xe (ReloginModel.TripStep)
    /// </summary>
    public enum TripStep
    {
        None,
        Init,
        WaitCar,
        ViewCar,
        ChangeDriver,
        Done,
        Fail
    }
}
