namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Loại tuyến (sent in the low 4 bits of InitBook's RouteType byte)
    /// </summary>
    public enum RouteType
    {
        Default = 0,
        Return = 1
    }
}
