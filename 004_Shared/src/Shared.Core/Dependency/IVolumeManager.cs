namespace Shared.Core.Dependency
{
    /// <summary>
    /// Platform sound volume service (VolumeManager.Current).
    /// </summary>
    public interface IVolumeManager
    {
    }
}
