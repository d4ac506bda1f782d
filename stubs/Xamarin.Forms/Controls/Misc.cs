// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    [Flags]
    public enum PresentationMode
    {
        NotAnimated = 1,
        Animated = 1 << 1
    }

    public class Shell : Page
    {
        public static readonly BindableProperty PresentationModeProperty = BindableProperty.CreateAttached("PresentationMode", typeof(PresentationMode), typeof(Shell), PresentationMode.Animated);

        public static PresentationMode GetPresentationMode(BindableObject obj) => (PresentationMode)obj.GetValue(PresentationModeProperty);
        public static void SetPresentationMode(BindableObject obj, PresentationMode presentationMode) => obj.SetValue(PresentationModeProperty, presentationMode);
    }

    public class On
    {
        public IList<string> Platform { get; set; }
        public object Value { get; set; }
    }

    // The XAML gives each On.Value already made into T.
    [ContentProperty(nameof(Platforms))]
    public class OnPlatform<T>
    {
        public OnPlatform()
        {
            Platforms = new List<On>();
        }

        public IList<On> Platforms { get; }

        public static implicit operator T(OnPlatform<T> onPlatform)
        {
            var on = onPlatform.Platforms.FirstOrDefault(p => p.Platform != null && p.Platform.Contains(Device.RuntimePlatform));
            return on?.Value is T value ? value : default(T);
        }
    }

    // No animation here: the view takes the end value at once.
    public static class ViewExtensions
    {
        public static Task<bool> LayoutTo(this VisualElement view, Rectangle bounds, uint length = 250, Easing easing = null)
        {
            view.Layout(bounds);
            return Task.FromResult(false);
        }
    }
}
