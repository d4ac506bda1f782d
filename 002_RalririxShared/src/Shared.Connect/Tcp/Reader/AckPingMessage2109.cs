namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Trả lời Ping 1205
    /// </summary>
    public class AckPingMessage2109
    {
    }
}
