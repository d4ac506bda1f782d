namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Geography sent in InitBook when the booking has no landmark
    /// </summary>
    public enum GeoType
    {
        Inside = 0
    }
}
