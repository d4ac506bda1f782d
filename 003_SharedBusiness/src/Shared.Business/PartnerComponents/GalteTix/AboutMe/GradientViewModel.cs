/*
 * Five plain colour auto-properties that raise no change notification, so bindings see only the
 * values present when they read them.
 */
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    public partial class GradientViewModel
    {
        public Color FirstColor { get; set; }
        public Color MiddleColor { get; set; }
        public Color LastColor { get; set; }
        public Color TextColor { get; set; }
        public Color IconColor { get; set; }
    }
}
