namespace Shared.Core.JLocation
{
    /// <summary>
    /// Whether the location service delivers positions.
    /// </summary>
    public enum FuseLocationStatus
    {
        Disconnect,
        Connect
    }
}
