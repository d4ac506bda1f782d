using Shared.Core.Resources;

namespace Shared.Business.Components.General
{
    /// <summary>
    /// Plays the app's sounds (Raws), one at a time
    /// </summary>
    public class MediaManager
    {
        public static MediaManager Current { get; } = new MediaManager();

        private string _data;
        private int _volume;
        private int _radio;
        private bool _isLoop;

        /// <summary>
        /// Alerts the user (audioType: AudioType) with a sound, the ringtone by default
        /// </summary>
        public static void PlayRingtone(int audioType, string data = null)
        {
            Current.Stop();
            Current.Play(data ?? Raws.RalririxRingtone);
        }

        public void Play(string data, int volume = 10, int radio = 10, bool isLoop = false)
        {
            _data = data;
            _volume = volume;
            _radio = radio;
            _isLoop = isLoop;
        }

        public void Stop()
        {
            _data = null;
            _isLoop = false;
        }
    }
}
