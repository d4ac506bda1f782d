namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// LandmarkOption.GeoType (sent in the high 4 bits of InitBook's RouteType byte)
    /// </summary>
    public enum GeographicType
    {
        Normal = 0
    }
}
