namespace Shared.Core.Network
{
    /// <summary>
    /// Alerts of the home page's top bar; the first has the highest priority.
    /// </summary>
    public enum MainAlertPriority
    {
        DisableNetwork,
        DisconnectServer,
        GpsConnection
    }
}
