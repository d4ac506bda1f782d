namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Điều độ viên đang điều xe thủ công
    /// </summary>
    public class OperatorDispatchingMessage2116
    {
    }
}
