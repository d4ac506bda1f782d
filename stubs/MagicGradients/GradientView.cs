// Stand-in for MagicGradients (not served here): only the members this project calls, written from its callers.
using System.Collections.Generic;
using Xamarin.Forms;

namespace MagicGradients
{
    public interface IGradientSource
    {
    }

    public class GradientStop
    {
        public Color Color { get; set; }
    }

    [ContentProperty("Stops")]
    public abstract class Gradient : IGradientSource
    {
        public IList<GradientStop> Stops { get; } = new List<GradientStop>();
    }

    public class LinearGradient : Gradient
    {
    }

    /// <summary>Nothing is painted: the view keeps its gradient.</summary>
    public class GradientView : View
    {
        public IGradientSource GradientSource { get; set; }
    }
}
