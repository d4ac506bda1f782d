namespace Shared.Core.Network
{
    /// <summary>
    /// Network state shown on the home page; the other names are the same states under the names callers use.
    /// </summary>
    public enum NetworkStatus
    {
        None,
        Connected,
        Disconnected,

        Connect = Connected
    }
}
