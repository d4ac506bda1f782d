namespace Shared.Business.Base.Gps
{
    /// <summary>
    /// Marks a view model that follows the state of the GPS connection
    /// </summary>
    public interface IGpsConnectionState
    {
    }
}
