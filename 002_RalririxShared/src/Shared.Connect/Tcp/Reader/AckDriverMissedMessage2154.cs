namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Trả lời DriverMissed 1254
    /// </summary>
    public class AckDriverMissedMessage2154
    {
    }
}
