namespace Shared.Core.JLocation
{
    /// <summary>
    /// Keys of the values the home page keeps (MainStore).
    /// </summary>
    public enum MainStoreKey
    {
        ConnectFuseLocation
    }
}
