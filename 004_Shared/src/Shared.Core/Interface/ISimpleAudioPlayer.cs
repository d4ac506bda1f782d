namespace Shared.Core.Interface
{
    /// <summary>
    /// Platform sound player (SimpleAudioPlayerService.Current).
    /// </summary>
    public interface ISimpleAudioPlayer
    {
    }
}
