using Shared.Core.Log;
using Xamarin.Forms;

namespace Shared.Core.Resources
{
    /// <summary>
    /// Each property looks up the resource of its own key on every read and falls back to the
    /// default shown. A default that names another color follows that color's resource.
    /// </summary>
    public class Colors : ResValue
    {
        /// <summary>
        /// Gets the primary.
        /// </summary>
        /// <value>The primary.</value>
        public static Color Primary => Get<Color>("Primary", Color.FromHex("#238EE0"));

        /// <summary>
        /// Gets the second.
        /// </summary>
        /// <value>The second.</value>
        public static Color Second => Get<Color>("Second", Color.FromHex("#ee2b2b"));

        /// <summary>
        /// Gets the third.
        /// </summary>
        /// <value>The third.</value>
        public static Color Third => Get<Color>("Third", Color.Chocolate);

        /// <summary>
        /// Gets the color gray light.
        /// </summary>
        /// <value>The color gray light.</value>
        public static Color CGrayLight => Get<Color>("CGrayLight", Color.FromHex("#EBEBEB"));

        /// <summary>
        /// Gets the color of the negative button background.
        /// </summary>
        /// <value>The color of the negative button background.</value>
        public static Color NegativeBtnBg => Get<Color>("NegativeBtnBg", Second);

        /// <summary>
        /// Gets the color of the positive button background.
        /// </summary>
        /// <value>The color of the positive button background.</value>
        public static Color PositiveBtnBg => Get<Color>("PositiveBtnBg", Primary);

        /// <summary>
        /// This is the resolved Primary at alpha 109/255, about 0.43. A "RippleColor" resource
        /// replaces it.
        /// </summary>
        public static Color RippleColor => Get<Color>("RippleColor", Color.FromRgba((double)Primary.R, Primary.G, Primary.B, 109 / 255.0));

        public static Color LightGreen { get => Get<Color>("LightGreen", Color.FromHex("#36c6b2")); }
    }
}
