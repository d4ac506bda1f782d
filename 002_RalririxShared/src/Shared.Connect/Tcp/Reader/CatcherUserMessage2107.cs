namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Tài xế đã đón được khách
    /// </summary>
    public class CatcherUserMessage2107
    {
    }
}
