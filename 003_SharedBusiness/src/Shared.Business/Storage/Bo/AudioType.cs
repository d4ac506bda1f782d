namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// How MediaManager.PlayRingtone alerts the user
    /// </summary>
    public enum AudioType
    {
        Vibrate = 1
    }
}
