namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// RouteOption.IsActive: whether a route is switched on
    /// </summary>
    public enum RouteActive
    {
        Normal = 0,
        RouteActive = 1
    }
}
