/*
 * A BoxView drawn as a vertical line one unit wide, stretched to its container's height in
 * Colors.CGrayLight.
 */
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// A one-pixel vertical line.
    /// </summary>
    public class VDivider : BoxView
    {
        public VDivider()
        {
            WidthRequest = 1;
            VerticalOptions = LayoutOptions.FillAndExpand;
            Color = Colors.CGrayLight;
        }
    }
}
