// Stand-in for Rg.Plugins.Popup (not served here): only the members this project calls, written from its callers.
using Rg.Plugins.Popup.Enums;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Bottom
    }
}

namespace Rg.Plugins.Popup.Animations.Base
{
    /// <summary>Nothing is drawn, so an animation only keeps its settings.</summary>
    public interface IPopupAnimation
    {
    }

    public abstract class BaseAnimation : IPopupAnimation
    {
        public uint DurationIn { get; set; }

        public uint DurationOut { get; set; }

        public Easing EasingIn { get; set; }

        public Easing EasingOut { get; set; }
    }

    public abstract class FadeBackgroundAnimation : BaseAnimation
    {
        public bool HasBackgroundAnimation { get; set; }
    }
}

namespace Rg.Plugins.Popup.Animations
{
    public class MoveAnimation : Base.FadeBackgroundAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; }

        public MoveAnimationOptions PositionOut { get; set; }
    }
}
