// Stand-in for Syncfusion Essential Studio for Xamarin (not served here): only the members this project calls, written from its callers.
using Xamarin.Forms;

namespace Syncfusion.SfBusyIndicator.XForms
{
    public enum AnimationTypes
    {
        Gear,
        CircularMaterial,
        SingleCircle,
        SingleCircleMaterial,
        Round
    }

    public class SfBusyIndicator : View
    {
        public AnimationTypes AnimationType { get; set; }

        public double Duration { get; set; }

        public bool EnableAnimation { get; set; }

        public Color TextColor { get; set; }

        public double ViewBoxHeight { get; set; }

        public double ViewBoxWidth { get; set; }
    }
}
