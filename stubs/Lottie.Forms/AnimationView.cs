// Stand-in for Lottie.Forms (not served here): only the members this project calls, written from its callers.
using Xamarin.Forms;

namespace Lottie.Forms
{
    public enum RepeatMode
    {
        Restart,
        Reverse
    }

    /// <summary>Nothing is played: the view keeps which animation (file name) it shows.</summary>
    public class AnimationView : View
    {
        public object Animation { get; set; }

        public bool AutoPlay { get; set; }

        public int RepeatCount { get; set; }

        public RepeatMode RepeatMode { get; set; }
    }
}
