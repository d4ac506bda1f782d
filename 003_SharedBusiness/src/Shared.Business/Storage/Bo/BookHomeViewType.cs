namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Alert shown on the booking view; default (0) means the place is not supported
    /// </summary>
    public enum BookHomeViewType
    {
        LandmarkNotSupport,
        CarTypeViewOnly
    }
}
